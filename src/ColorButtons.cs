/*
 * Checks each press of a colour button against the current sequence in LevelManager3 and drives
 * the round loop. A right press advances CountButton, and a finished sequence advances RoundInd
 * and replays the next one through Display. A wrong press spends a try and may restart the game.
 * All progress lives in LevelManager3, so every button instance shares it.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.UI;

public class ColorButtons : MonoBehaviour
{
    /// <summary>
    /// Compared as a character with the digits in LevelManager3.Orders, so it must hold one of '1'
    /// to '4' to ever match.
    /// </summary>
    [SerializeField] private char buttonInd;
    private LevelManager3 lv3;
    private GameManager gm;
    [SerializeField] private GameObject display;
    [SerializeField] private Sprite bw;
    [SerializeField] private Image button;
    [SerializeField] private AudioSource sound;
    void Awake()
    {
        lv3 = FindObjectOfType<LevelManager3>();
        gm = FindObjectOfType<GameManager>();
    }
    void Start()
    {
        if(gm.isBlack == true)
        {
            button.sprite = bw;
        }
    }
    public void CheckButtonOrder()
    {
        sound.Play();
        // Example: in round 0 the order is "2314", so while CountButton is 0 only the button
        // holding '2' matches.
        if (buttonInd == lv3.Orders[lv3.RoundInd][lv3.CountButton])
        {
            lv3.CountButton += 1;
            if (lv3.CountButton == lv3.Orders[lv3.RoundInd].Length)
            {
                lv3.CountButton = 0;
                lv3.RoundInd += 1;
                // After the fourth sequence RoundInd reaches 4, one past the last index of Orders,
                // so the puzzle is won.
                if (lv3.RoundInd == 4)
                {
                    lv3.Win();
                }
                else if (lv3.RoundInd == 1)
                {
                    lv3.ChangeLightColor(false);
                    display.SetActive(false);
                    Display.instance.Game();
                }
                else if (lv3.RoundInd >= 1)
                {
                    Display.instance.Game();
                }
            }
        }
        else
        {
            lv3.ChangeLightColor(true);
            lv3.Tries--;
            lv3.CountButton = 0;
            // Tries starts at 1, so the first miss leaves 0 and replays the sequence, and the
            // second makes it -1 and restarts. A miss in round 0 does not replay anything.
            if (lv3.Tries == -1)
            {
                Display.instance.DisableDisplay();
                gm.Restart();
            }
            else if (lv3.RoundInd != 0)
            {
                Display.instance.Game();
            }
        }
    }
}
