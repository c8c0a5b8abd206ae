/*
 * Moves the target up and down between objects named Top and Bottom, at a speed scaled by
 * LevelManager2.RoundInd.
 */
using Unity.VisualScripting;
using UnityEngine;

public class Target : MonoBehaviour
{
    private Rigidbody2D rb;
    [SerializeField] private GameObject bottom;
    [SerializeField] private GameObject top;
    private float speed = 3f;
    private LevelManager2 lv2;
    void Awake()
    {
        rb = this.GetComponent<Rigidbody2D>();
        lv2 = FindObjectOfType<LevelManager2>();
    }

    void FixedUpdate()
    {
        // Velocity is speed × 0.8 × RoundInd: in round 2 that is 3 × 0.8 × 2 = 4.8 units per
        // second upward, and round 0 leaves the target still.
        rb.MovePosition(rb.position + new Vector2(0, 1) * (speed * 0.8f * lv2.RoundInd) * Time.fixedDeltaTime);
    }
    void OnTriggerEnter2D(Collider2D collision){
        if(collision.name == "Top")
        {
            // Flipping the sign reverses the direction while the magnitude stays 3.
            speed = speed * -1f;
        }
        else if(collision.name == "Bottom")
        {
            speed = speed * -1f;
        }
    }

}
