/*
 * Holds the button-order state for the first level in static fields that survive scene reloads, so
 * one run keeps the same answer across restarts. When the tutorial flag is off, Awake derives
 * rightOrder from buttonsOrder once, shows the paper object and sets the player speed to 6.
 * ReturnIsIndexCorrect then checks single presses against that order.
 */
using UnityEngine;

public class LevelManager1 : MonoBehaviour
{
    public static string buttonsOrder = "";
    public static string rightOrder = "";
    private static bool isTutor = true;
    public int countbuttons;
    [SerializeField] private GameObject paper;
    private Player player;
    private GameManager gm;
    public static bool IsTutor
    {
        get
        {
            return isTutor;
        }
        set
        {
            isTutor = value;
        }
    }
    public static string ButtonsOrder
    {
        get
        {
            return buttonsOrder;
        }
        set
        {
            buttonsOrder = value;
        }
    }
    public static string RightOrder
    {
        get
        {
            return rightOrder;
        }
        set
        {
            rightOrder = value;
        }
    }
    public int CountButtons
    {
        get
        {
            return countbuttons;
        }
        set
        {
            countbuttons = value;
        }
    }
    void Awake()
    {
        gm = FindObjectOfType<GameManager>();
        player = FindObjectOfType<Player>();
        if (isTutor == false)
        {
            // The order is set once a run; BackToMenu empties it for the next run.
            if(rightOrder == "")
            {
                SetRightOrder();
            }
            paper.SetActive(true);
            player.Speed = 6f;
        }
    }
    private void SetRightOrder()
    {
        // Takes the third, first and second characters, so "ABC" becomes "CAB". buttonsOrder needs
        // at least three characters.
        rightOrder += buttonsOrder[2];
        rightOrder += buttonsOrder[0];
        rightOrder += buttonsOrder[1];
    }
    /// <summary>
    /// index must be below the length of rightOrder, or the string indexer throws.
    /// </summary>
    public bool ReturnIsIndexCorrect(int index, char buttonIndex)
    {
        if(rightOrder[index] == buttonIndex)
        {
            return true;
        }
        return false;
    }
}
