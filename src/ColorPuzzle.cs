/*
 * Lets the player open and close a canvas with E while standing in this object's trigger, with
 * movement frozen while it is open. The world sprite swaps to a highlighted version on entry and
 * back on exit, using grayscale sprites when GameManager reports IsBlack. isClicked decides
 * whether E opens or closes, while allowClick gates input on trigger presence.
 */
using Unity.VisualScripting;
using UnityEngine;
public class ColorPuzzle : MonoBehaviour
{
    private SpriteRenderer sp;
    private LevelManager1 lv1;
    private GameManager gm;
    [SerializeField] private Sprite sprite1;
    [SerializeField] private Sprite sprite2;
    [SerializeField] private Sprite bw1;
    [SerializeField] private Sprite bw2;
    /// <summary>
    /// True only while the object named "Player" is inside the trigger. Closing the canvas also
    /// clears it, so reopening needs the player to leave and enter again.
    /// </summary>
    private bool allowClick;
    [SerializeField] private Canvas canvas;
    private bool isClicked;

    void Awake()
    {
        sp = this.GetComponent<SpriteRenderer>();
        lv1 = FindObjectOfType<LevelManager1>();
        gm = FindObjectOfType<GameManager>();
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.E))
        {
            if (allowClick == true) {
                if (isClicked == false)
                {
                    isClicked = true;
                    Player.instance.GetPlayerIA().Player.Move.Disable();
                    canvas.enabled = true;
                    allowClick = true;
                }
                else
                {
                    isClicked = false;
                    Player.instance.GetPlayerIA().Player.Move.Enable();
                    canvas.enabled = false;
                    allowClick = false;
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        // Matched by GameObject name, so a renamed player object is not recognised.
        if (collider.name == "Player") {
            allowClick = true;
            if(gm.IsBlack == true)
            {
                sp.sprite = bw2;
            }
            else
            {
                sp.sprite = sprite2;
            }
        }

    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.name == "Player")
        {
            allowClick = false;
            if(gm.IsBlack == true)
            {
                sp.sprite = bw1;
            }
            else
            {
                sp.sprite = sprite1;
            }
        }
    }
}
