/*
 * Plays the current LevelManager3 sequence as timed colour flashes and locks the answer buttons
 * until playback ends. Game starts one coroutine per sequence character; each waits and then calls
 * PlayColors to light one image of that colour. Another coroutine turns that image back to the
 * neutral sprite a second later. SetButtonsActive is invoked by name once every flash is over, and
 * other scripts reach this component through the static instance set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Display : MonoBehaviour
{
    [SerializeField] private Image[] purpleButtons;
    [SerializeField] private Image[] greenButtons;
    [SerializeField] private Image[] redButtons;
    [SerializeField] private Image[] yellowButtons;
    [SerializeField] private Sprite[] spritesWB;
    [SerializeField] private Sprite[] sprites;
    private LevelManager3 lv3;
    /// <summary>
    /// Holds the most recently awakened Display; ColorButtons calls Game and DisableDisplay through
    /// it.
    /// </summary>
    public static Display instance;
    [SerializeField] private Button[] buttons;
    [SerializeField] private Canvas canvas;
    private GameManager gm;
    
    void Awake()
    {
        instance = this;
        lv3 = FindObjectOfType<LevelManager3>();
        gm = FindObjectOfType<GameManager>();
    }
    public void Game()
    {
        for(int i = 0; i < 4; i++)
        {
            buttons[i].interactable = false;
        }
        // Flashes are spaced a second apart starting at 1 s. For "132" they fire at 1, 2 and 3 s,
        // the last one reverts at 4 s, and the Invoke below re-enables the buttons at 3 + 1 = 4 s.
        for(int i = 0; i < lv3.Orders[lv3.RoundInd].Length; i++)
        {
            // Only the index is passed; RoundInd is read when the coroutine fires, so it must not
            // change during playback.
            StartCoroutine(DelayedPlay(1f + i, i));

        }
        // Invoke finds the method by its name string, so renaming SetButtonsActive stops the
        // buttons from ever coming back.
        Invoke("SetButtonsActive", lv3.Orders[lv3.RoundInd].Length + 1);
    }

    private void PlayColors(int countButton)
    {
        // Integer Random.Range excludes the upper bound, so this is 0 or 1 and picks one of the
        // first two images of the colour.
        int number = Random.Range(0, 2);
        // Characters '1' to '4' map to purple, green, red and yellow, and to indexes 0 to 3 of
        // spritesWB and sprites. Any other character shows nothing.
        if(lv3.Orders[lv3.RoundInd][countButton] == '1')
        {
            if (gm.IsBlack == true)
            {
                purpleButtons[number].sprite = spritesWB[0];
            }
            else
            {
                purpleButtons[number].sprite = sprites[0];
            }
            StartCoroutine(DelayedAction(1, purpleButtons[number]));
        }
        else if(lv3.Orders[lv3.RoundInd][countButton] == '2')
        {
            if (gm.IsBlack == true)
            {
                greenButtons[number].sprite = spritesWB[1];
            }
            else
            {
                greenButtons[number].sprite = sprites[1];
            }
            StartCoroutine(DelayedAction(1, greenButtons[number]));
        }
        else if(lv3.Orders[lv3.RoundInd][countButton] == '3')
        {
            if (gm.IsBlack == true)
            {
                redButtons[number].sprite = spritesWB[2];
            }
            else
            {
                redButtons[number].sprite = sprites[2];
            }
            StartCoroutine(DelayedAction(1, redButtons[number]));
        }
        else if (lv3.Orders[lv3.RoundInd][countButton] == '4')
        {
            if (gm.IsBlack == true)
            {
                yellowButtons[number].sprite = spritesWB[3];
            }
            else
            {
                yellowButtons[number].sprite = sprites[3];
            }
            StartCoroutine(DelayedAction(1, yellowButtons[number]));
        }
    }
    public void SetBlack(Image button)
    {
        // Index 4 of sprites is the look every flash returns to, whichever colour mode is active.
        button.sprite = sprites[4];
    }
    private IEnumerator DelayedAction(float delay, Image button)
    {
        yield return new WaitForSeconds(delay);
        SetBlack(button);
    }
    private IEnumerator DelayedPlay(float delay, int i)
    {
        yield return new WaitForSeconds(delay);
        PlayColors(i);
    }
    private void SetButtonsActive()
    {
        for (int i = 0; i < 4; i++)
        {
            buttons[i].interactable = true;
        }
    }
    public void DisableDisplay()
    {
        canvas.enabled = false;
    }
}
