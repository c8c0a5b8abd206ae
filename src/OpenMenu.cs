/*
 * Toggles a pause menu with Escape and disables player movement while it is shown. Resume closes
 * the menu and resets the toggle so the next Escape opens it again. BackToMenu resets GameManager
 * and the static LevelManager1 state for a fresh run, turns off all of the player's input actions
 * and loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpenMenu : MonoBehaviour
{
    [SerializeField] private Canvas canvasMenu;
    private bool isClicked;
    private Player player;
    private LevelManager1 lv1;
    private GameManager gm;
    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isClicked == false)
            {
                isClicked = true;
                canvasMenu.enabled = true;
                Player.instance.GetPlayerIA().Player.Move.Disable();
            }
            else
            {
                isClicked = false;
                canvasMenu.enabled = false;
                Player.instance.GetPlayerIA().Player.Move.Enable();

            }
        }
    }
    public void Resume()
    {
        isClicked = false;
        canvasMenu.enabled = false;
        Player.instance.GetPlayerIA().Player.Move.Enable();
    }
    public void BackToMenu()
    {
        gm = FindObjectOfType<GameManager>();
        gm.SceneIndex = 1;
        gm.Restarts = 0;
        gm.isBlack = false;
        LevelManager1.IsTutor = true;
        LevelManager1.ButtonsOrder = "";
        LevelManager1.RightOrder = "";
        // The whole action asset is disabled here, not only Move.
        Player.instance.GetPlayerIA().Disable();
        SceneManager.LoadScene(0);
    }
}
