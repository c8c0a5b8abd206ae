/*
 * Controls the door that Remote opens when the maze is solved. Pressing E inside its trigger loads
 * the next scene through GameManager.NewScene, but only while isOpened is true. Opening switches
 * to the second sprite of the pair for the current colour mode. The triggers only track whether
 * the player is in range and change no sprite.
 */
using UnityEngine;
public class Door4 : MonoBehaviour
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
    /// Public and therefore serialized, so the scene value can replace this default.
    /// </summary>
    public bool isOpened = true;
    public bool IsOpened
    {
        get
        {
            return isOpened;
        }
        set
        {
            isOpened = value;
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
    void Awake()
    {
        sp = this.GetComponent<SpriteRenderer>();
        gm = FindObjectOfType<GameManager>();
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
            }
        }
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name == "Player")
        {
            allowClick = true;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name == "Player")
        {
            allowClick = false;
        }
    }
}
