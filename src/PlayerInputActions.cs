using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Stands for the class that Unity's Input System generates from the game's input-actions asset,
/// with only what the scripts call: the Player map, whose Move action gives a Vector2 (WASD and the
/// arrows in the asset).
/// </summary>
public class PlayerInputActions
{
    private PlayerActions player = new PlayerActions();
    public PlayerActions Player
    {
        get
        {
            return player;
        }
    }
    public void Enable()
    {
        player.Move.Enable();
    }
    public void Disable()
    {
        player.Move.Disable();
    }
    public class PlayerActions
    {
        private InputAction move = new InputAction("Move");
        public InputAction Move
        {
            get
            {
                return move;
            }
        }
    }
}
