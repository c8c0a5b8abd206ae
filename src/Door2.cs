/*
 * Controls a door that sends the player to the next scene through GameManager.NewScene when E is
 * pressed inside its trigger. The IsOpened setter moves the door to a fixed position and, when
 * opening, plays a sound and shows the open sprite for the current colour mode. The trigger
 * handlers then swap between open and highlighted sprites only while isOpened is true, and Start
 * shows the grayscale closed sprite when IsBlack is set.
 */
using UnityEngine;
public class Door2 : MonoBehaviour
{
    private SpriteRenderer sp;
    private GameManager gm;
    [SerializeField] private Sprite sprite1;
    [SerializeField] private Sprite sprite2;
    [SerializeField] private Sprite bw1;
    [SerializeField] private Sprite bw2;
    [SerializeField] private Sprite bwclosed;
    private bool allowClick;
    [SerializeField] private AudioSource sound2;
    public bool isOpened;
    public bool IsOpened
    {
        get
        {
            return isOpened;
        }
        // Reads gm, so it can only be set after Awake has run. Setting false still moves the door
        // but keeps its current sprite.
        set
        {
            this.transform.position = new Vector3(10.1f, 12.88f, 0f);
            isOpened = value;
            if (isOpened == true)
            {
                sound2.Play();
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
    void Awake()
    {
        sp = this.GetComponent<SpriteRenderer>();
        gm = FindObjectOfType<GameManager>();
    }
    void Start()
    {
        if(gm.IsBlack == true)
        {
            sp.sprite = bwclosed;
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (allowClick == true)
            {
                // isOpened is not checked here, so a closed door also loads the next scene.
                gm.NewScene();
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
