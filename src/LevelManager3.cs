/*
 * Stores the state of the colour-sequence puzzle that ColorButtons and Display read and change:
 * the fixed sequences, the current round, the position inside it and the remaining tries. Win
 * opens Door3, gives movement back and hides the button canvas. ChangeLightColor chooses among
 * four indicator sprites by colour mode and by whether a miss happened.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager3 : MonoBehaviour
{
    private int roundInd;
    private int countButton;
    /// <summary>
    /// Each string is one round and each digit one button press, matched against
    /// ColorButtons.buttonInd; rounds are played in array order.
    /// </summary>
    private string[] orders = new string[] { "2314", "132", "13241", "1324123"};
    /// <summary>
    /// Allows one spare miss: ColorButtons restarts the game when a miss takes this to -1.
    /// </summary>
    private int tries = 1;
    private Door3 door;
    [SerializeField] private Canvas buttons;
    [SerializeField] private GameObject cp;
    [SerializeField] private Image lights;
    [SerializeField] private Sprite sprite;
    [SerializeField] private Sprite spritebw;
    [SerializeField] private Sprite yellows;
    [SerializeField] private Sprite yellowbw;
    private GameManager gm;

    void Awake()
    {
        door = FindObjectOfType<Door3>();
        gm = FindObjectOfType<GameManager>();
    }

    public string[] Orders
    {
        get
        {
            return orders;
        }
    }
    public int RoundInd
    {
        get
        {
            return roundInd;
        }
        set
        {
            roundInd = value;
        }
    }
    public int CountButton
    {
        get
        {
            return countButton;
        }
        set
        {
            countButton = value;
        }
    }
    public int Tries
    {
        get
        {
            return tries;
        }
        set
        {
            tries = value;
        }
    }
    public void Win()
    {
        door.IsOpened = true;
        Player.instance.GetPlayerIA().Player.Move.Enable();
        buttons.enabled = false;
    }
    public void ChangeLightColor(bool isYellow)
    {
        if(gm.IsBlack == true)
        {
            if(isYellow == true)
            {
                lights.sprite = yellowbw;
            }
            else
            {
                lights.sprite = spritebw;
            }
        }
        else
        {
            if (isYellow == true)
            {
                lights.sprite = yellows;
            }
            else
            {
                lights.sprite = sprite;
            }
        }
    }
}
