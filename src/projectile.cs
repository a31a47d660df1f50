using UnityEngine;

/// <summary>
/// On the bullet prefab: flies at the shooter's velocity plus speed along its direction.
/// </summary>
public class projectile : MonoBehaviour
{
    public float speed = 20;

    public void setup(Vector2 shooterVelocity, Vector2 direction)
    {
        GetComponent<Rigidbody2D>().velocity = shooterVelocity + direction * speed;
    }
}
