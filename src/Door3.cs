/*
 * Controls the door that LevelManager3.Win opens after the colour puzzle. Pressing E inside its
 * trigger loads the next scene through GameManager.NewScene if isOpened is true, and otherwise
 * plays sound1. The IsOpened setter moves the door to a fixed position and, when opening, plays
 * sound2 and sets the open sprite for the current colour mode. Trigger enter and exit swap between
 * highlighted and open sprites only while the door is open.
 */
using UnityEngine;
public class Door3 : MonoBehaviour
{
    private SpriteRenderer sp;
    private GameManager gm;
    [SerializeField] private Sprite sprite1;
    [SerializeField] private Sprite sprite2;
    [SerializeField] private Sprite bw1;
    [SerializeField] private Sprite bw2;
    [SerializeField] private Sprite bwclosed;
    private bool allowClick;
    /// <summary>
    /// Public, so Unity serializes it, and the value saved in the scene replaces this initializer.
    /// </summary>
    public bool isOpened = true;
    [SerializeField] private AudioSource sound1;
    [SerializeField] private AudioSource sound2;
    public bool IsOpened
    {
        get
        {
            return isOpened;
        }
        set
        {
            // Needs gm from Awake, so IsOpened must not be set before this component has awoken.
            this.transform.position = new Vector3(17.87f, 9.95f, 0f);
            isOpened = value;
            if(isOpened == true)
            {
                sound2.Play();
                if (gm.IsBlack == true)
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
    void Awake()
    {
        sp = this.GetComponent<SpriteRenderer>();
        gm = FindObjectOfType<GameManager>();

    }
    void Start()
    {
        if(gm.IsBlack == true)
        {
            // Only grayscale mode changes the starting sprite; in colour mode the sprite from the
            // scene stays.
            sp.sprite = bwclosed;
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (allowClick == true)
            {
                if (isOpened == true)
                {
                    gm.NewScene();
                }
                else
                {
                    sound1.Play();
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name == "Player")
        {
            allowClick = true;
            if (isOpened == true)
            {
                if (gm.IsBlack == true)
                {
                    sp.sprite = bw2;
                }
                else
                {
                    sp.sprite = sprite2;
                }
            }
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name == "Player")
        {
            allowClick = false;
            if (isOpened == true)
            {
                if (gm.IsBlack == true)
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

}
