/*
 * Opens the maze once when the player presses E inside this object's trigger. Movement is
 * disabled, the maze object is activated and the player is moved to a fixed position. isClicked is
 * never reset, so the maze opens only once per scene load, and Remote re-enables movement when the
 * maze is solved.
 */
using Unity.VisualScripting;
using UnityEngine;
public class Puzzle : MonoBehaviour
{
    private SpriteRenderer sp;
    private LevelManager1 lv1;
    private GameManager gm;
    [SerializeField] private Sprite sprite1;
    [SerializeField] private Sprite sprite2;
    private bool allowClick;
    [SerializeField] private GameObject maze;
    private bool isClicked;
    void Awake()
    {
        sp = this.GetComponent<SpriteRenderer>();
        lv1 = FindObjectOfType<LevelManager1>();
        gm = FindObjectOfType<GameManager>();
    }
    void Start()
    {
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (allowClick == true && isClicked == false)
            {
                isClicked = true;
                Player.instance.GetPlayerIA().Player.Move.Disable();
                maze.SetActive(true);
                Player.instance.transform.position = new Vector3(6.430f, 0f, 0f);
            }
        }
    }
    
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name == "Player") {
            allowClick = true;
            // There are no grayscale sprites here, so this object keeps its colour sprites when
            // IsBlack is set.
            sp.sprite = sprite2;
        }

    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.name == "Player")
        {
            allowClick = false;
            sp.sprite = sprite1;
        }
    }

}
