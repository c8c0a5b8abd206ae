/*
 * Gives the player a weapon once: pressing E inside this object's trigger sets
 * Shooting.isWeaponActive, and for the crossbow variant also IsCrossBow. The isClicked latch is
 * never cleared, so later presses do nothing. Pickups that are not the crossbow swap between
 * normal and highlighted sprites on trigger enter and exit, using grayscale when
 * GameManager.isBlack is set. The crossbow keeps its sprite throughout.
 */
using UnityEngine;

public class GetWeapon : MonoBehaviour
{
    private SpriteRenderer sp;
    /// <summary>
    /// Set in the Inspector; true makes this pickup also set IsCrossBow and skip every sprite
    /// change.
    /// </summary>
    [SerializeField] private bool isCrossBow;
    [SerializeField] private Sprite sprite1;
    [SerializeField] private Sprite sprite2;
    [SerializeField] private Sprite bw1;
    [SerializeField] private Sprite bw2;
    private bool allowClick;
    private bool isClicked;
    /// <summary>
    /// Resolved once in Awake, so a Shooting component has to exist in the loaded scene for the
    /// pickup to work.
    /// </summary>
    private Shooting shooting;
    private GameManager gm;
    void Awake()
    {
        shooting = FindObjectOfType<Shooting>();
        sp = this.GetComponent<SpriteRenderer>();
        gm = FindObjectOfType<GameManager>();
    }
    void Start()
    {
        if(gm.isBlack == true && isCrossBow == false)
        {
            sp.sprite = bw1;
        }
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.E) && allowClick == true)
        {
            if (isClicked == false)
            {
                isClicked = true;
                shooting.isWeaponActive = true;
                if (isCrossBow == true)
                {
                    shooting.IsCrossBow = true;

                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.name == "Player")
        {
            allowClick = true;
            if (isCrossBow == false)
            {
                if (gm.isBlack == true)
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
        if(collision.name == "Player")
        {
            allowClick = false;
            if (isCrossBow == false)
            {
                if (gm.isBlack == true)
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
