using UnityEngine;

/// <summary>
/// Holds a freshly spawned enemy still for t seconds with its other MonoBehaviours disabled, then
/// enables them and removes itself.
/// </summary>
public class enemyDelay : MonoBehaviour
{
    [HideInInspector]
    public float t;

    MonoBehaviour[] held;
    Rigidbody2D rb;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        held = GetComponents<MonoBehaviour>();
        foreach (MonoBehaviour mb in held)
        {
            mb.enabled = mb == this;
        }
    }

    private void FixedUpdate()
    {
        if (rb != null)
        {
            rb.velocity = Vector2.zero;
        }
    }

    // Update is called once per frame
    void Update()
    {
        t -= Time.deltaTime;
        if (t <= 0)
        {
            foreach (MonoBehaviour mb in held)
            {
                mb.enabled = true;
            }
            Destroy(this);
        }
    }
}
