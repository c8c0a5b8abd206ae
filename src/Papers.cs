/*
 * Shows a note on a canvas, with a sound and movement frozen, when the player presses E inside
 * this object's trigger, and hides it on the next E. Trigger enter and exit swap between normal
 * and highlighted world sprites. In grayscale mode Start also swaps the canvas image to its
 * grayscale version.
 */
using UnityEngine;
using UnityEngine.UI;
public class Papers : MonoBehaviour
{
    private SpriteRenderer sp;
    [SerializeField] private Sprite sprite1;
    [SerializeField] private Sprite sprite2;
    [SerializeField] private Sprite bw1;
    [SerializeField] private Sprite bw2;
    [SerializeField] private Image paper;
    [SerializeField] private Sprite spwb;
    /// <summary>
    /// Set only by the trigger, so unlike the colour puzzle the note can be reopened without
    /// leaving the area.
    /// </summary>
    private bool allowClick;
    [SerializeField] private Canvas canvas;
    private bool isClicked;
    private GameManager gm;
    [SerializeField] private AudioSource sound;
    void Awake()
    {
        sp = this.GetComponent<SpriteRenderer>();
        gm = FindObjectOfType<GameManager>();
    }
    void Start()
    {
        if(gm.isBlack == true)
        {
            sp.sprite = bw1;
            paper.sprite = spwb;
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (allowClick == true)
            {
                // If the player leaves while the note is open, allowClick turns false and E can no
                // longer close it until they return.
                if (isClicked == false)
                {
                    sound.Play();
                    Player.instance.GetPlayerIA().Player.Move.Disable();
                    canvas.enabled = true;
                    isClicked = true;
                }
                else
                {
                    Player.instance.GetPlayerIA().Player.Move.Enable();
                    canvas.enabled = false;
                    isClicked = false;
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name == "Player")
        {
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
        if (collision.name == "Player")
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
