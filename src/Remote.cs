/*
 * Lets the player drag this object through the maze with the mouse. Touching an object tagged
 * MazeWall restarts the game through GameManager. Reaching an object named Exit hides the maze,
 * opens Door4 and gives movement back.
 */
using UnityEngine;

public class Remote : MonoBehaviour
{
    private bool isDragging = false;
    private Vector3 offset;
    [SerializeField] private GameObject mazee;
    private Door4 door;
    private GameManager gm;
    [SerializeField] private Sprite sp;
    [SerializeField] private SpriteRenderer remote;
    /// <summary>
    /// Guards Restart so that several wall contacts in a row restart only once.
    /// </summary>
    private bool isDead;

    void Awake()
    {
        door = FindObjectOfType<Door4>();
        gm = FindObjectOfType<GameManager>();
    }
    void Start()
    {
        if(gm.isBlack == true)
        {
            remote.sprite = sp;
        }
    }
    void OnMouseDown()
    {
        isDragging = true;
        // Keeps the grab point under the cursor instead of snapping the object's centre to it.
        offset = transform.position - GetMouseWorldPos();
    }

    void OnMouseDrag()
    {
        if (isDragging)
        {
            Vector3 newPosition = GetMouseWorldPos() + offset;
            transform.position = new Vector3(newPosition.x, newPosition.y, transform.position.z);
        }
    }

    void OnMouseUp()
    {
        isDragging = false;
    }

    Vector3 GetMouseWorldPos()
    {
        Vector3 mousePoint = Input.mousePosition;
        // Uses the near clip plane as depth for the conversion; the drag keeps the object's own z.
        mousePoint.z = Camera.main.nearClipPlane;
        return Camera.main.ScreenToWorldPoint(mousePoint);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "MazeWall" && !isDead)
        {
            isDead = true;
            gm.Restart();
        }
        else if(collision.name == "Exit")
        {
            mazee.SetActive(false);
            door.IsOpened = true;
            Player.instance.GetPlayerIA().Player.Move.Enable();
        }
    }
}
