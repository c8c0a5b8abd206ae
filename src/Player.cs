/*
 * Moves the player from the Move input action in FixedUpdate and aims the fire point toward the
 * mouse position read in Update. GameManager.Restarts alters behaviour: the movement axes swap
 * from two restarts and the animation changes from five. Other scripts reach the input actions
 * through the static instance and GetPlayerIA.
 */
using UnityEngine;
public class Player : MonoBehaviour
{
    private PlayerInputActions playerIA;
    [SerializeField] private Animator animator;
    private Rigidbody2D rb;
    /// <summary>
    /// Static, so Speed changes from LevelManager1 apply to every Player and outlast scene reloads.
    /// </summary>
    [SerializeField] private static float speed = 13f;
    private GameManager gm;
    public Camera cam;
    private Vector2 mousePos;
    [SerializeField] private Rigidbody2D firePoint;
    private float minMovingSpeed = 0.1f;
    private bool isRunning;
    public static Player instance { get; private set; }
    public float Speed
    {
        get
        {
            return speed;
        }
        set
        {
            speed = value;
        }
    }
    void Awake()
    {
        instance = this;
        rb = this.GetComponent<Rigidbody2D>();
        playerIA = new PlayerInputActions();
        playerIA.Enable();
        gm = FindObjectOfType<GameManager>();
    }
    void OnDestroy()
    {
        // A reload makes a new Player with its own actions, so this one's are released.
        playerIA.Disable();
    }
    void Start()
    {
        if(gm.Restarts >= 5)
        {
            animator.SetBool("IsOld", true);
        }
    }
    void Update()
    {
        mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
    }
    void FixedUpdate()
    {
        Vector2 direction = GetMovementVector();
        // At speed 13 and a 0.02 s fixed step, full input moves the player 0.26 units per step.
        rb.MovePosition(rb.position + direction * (speed * Time.fixedDeltaTime));
        Vector2 lookDir = mousePos - rb.position;
        // Atan2 gives the angle of the look direction; a mouse straight above the player yields 90
        // degrees.
        float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg;
        firePoint.rotation = angle;
        firePoint.position = transform.position;
        if (Mathf.Abs(direction.x) > minMovingSpeed || Mathf.Abs(direction.y) > minMovingSpeed)
        {
            isRunning = true;
        }
        else
        {
            isRunning = false;
        }
        animator.SetBool("isRunning", isRunning);
    }
    private Vector2 GetMovementVector()
    {
        Vector2 inputVector = playerIA.Player.Move.ReadValue<Vector2>();
        if(gm.Restarts >= 2)
        {
            // Swaps the axes: pressing right, (1, 0), moves the player up, (0, 1).
            inputVector = new Vector2(inputVector.y, inputVector.x);  
        }
        return inputVector;
    }
    public PlayerInputActions GetPlayerIA()
    {
        return playerIA;
    }
}
