using UnityEngine;

/// <summary>
/// On the player; once GetWeapon has armed it, each left click fires one projectile from the fire
/// point along its rotation, the bolt when the crossbow was picked up.
/// </summary>
public class Shooting : MonoBehaviour
{
    public bool isWeaponActive;
    private bool isCrossBow;
    [SerializeField] private Rigidbody2D firePoint;
    [SerializeField] private GameObject bolt;
    [SerializeField] private GameObject shot;
    [SerializeField] private float force = 20f;
    public bool IsCrossBow
    {
        get
        {
            return isCrossBow;
        }
        set
        {
            isCrossBow = value;
        }
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && isWeaponActive == true)
        {
            Shoot();
        }
    }
    private void Shoot()
    {
        GameObject prefab = shot;
        if (isCrossBow == true)
        {
            prefab = bolt;
        }
        Rigidbody2D projectile = Instantiate(prefab).GetComponent<Rigidbody2D>();
        projectile.position = firePoint.position;
        projectile.rotation = firePoint.rotation;
        // The fire point's rotation is in degrees, 0 along +x, as Player sets it towards the mouse.
        float angle = firePoint.rotation * Mathf.Deg2Rad;
        projectile.velocity = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * force;
    }
}
