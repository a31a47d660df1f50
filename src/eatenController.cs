using UnityEngine;

/// <summary>
/// Put on what a mouth bites: draws it onto the mouth, hides it inside, and takes each bite off its
/// health until it is used up.
/// </summary>
public class eatenController : MonoBehaviour
{
    [HideInInspector]
    public GameObject mouth;
    public int health = 400;

    Rigidbody2D rb;
    Vector3 startPos;
    float duration;
    float t;

    public void setup(float drawDuration)
    {
        duration = drawDuration;
        startPos = transform.position;
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Its own motion is stopped while it is drawn in.
        if (rb != null)
        {
            rb.velocity = Vector2.zero;
        }
        t += Time.deltaTime;
        transform.position = Vector3.Lerp(startPos, mouth.transform.position, t / duration);
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// True once the bite has used up the health and the victim is destroyed.
    /// </summary>
    public bool chew(int damage)
    {
        health -= damage;
        if (health > 0)
        {
            return false;
        }
        Destroy(gameObject);
        return true;
    }
}
