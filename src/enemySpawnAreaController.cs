/*
 * Places a one-off group of enemies inside the shape formed by its child 2D colliders, then
 * removes itself. Start gathers the colliders, puts them on layer 18 while spawning, and finds
 * their combined bounding box. It then spawns each enemyAreaType's count of prefabs in sorted
 * order: the first at this object's position, the rest at random points in the box. cullOutside
 * destroys every spawned object that overlaps none of the area colliders, so only enemies inside
 * the actual shape remain. Spawned enemies start with audio off and an enemyDelay; Update turns
 * audio on for the survivors a few frames later.
 */
using System.Collections.Generic;
using UnityEngine;

public class enemySpawnAreaController : MonoBehaviour
{
    private Collider2D[] colliders;
    private List<GameObject> spawned;

    /// <summary>
    /// These start far out of range, so any collider bounds within ±10000 replace them.
    /// </summary>
    private Vector2 min = new Vector2(10000, 10000);
    private Vector2 max = new Vector2(-10000, -10000);

    public float enemyDelayDuration = 1.8f;

    int totalCount;

    List<GameObject> keep;

    public enemyAreaType[] areas;

    /// <summary>
    /// Update runs with values 3, 2 and 1 and only decrements; on the fourth Update the value is 0,
    /// audio is enabled and the object is destroyed.
    /// </summary>
    int audioDelayCounter = 3;

    private bool spawnFirstInCenter = true;

    List<enemyAreaType> sortedAreas = new List<enemyAreaType>(10);

    // Use this for initialization
    void Start()
    {
        colliders = GetComponentsInChildren<Collider2D>();
        turnCollision(true);
        calcExtents();
        foreach (enemyAreaType ea in areas)
        {
            totalCount += ea.count;
            sortedAreas.Add(ea);
        }

        spawned = new List<GameObject>(totalCount);
        // Sorts with enemyAreaType's own default comparison, which sets the spawn order and
        // decides which type gets the centre spot.
        sortedAreas.Sort();
        spawn();

        // Spawning and culling both finish inside this Start call, so the layer change lasts only
        // for them.
        turnCollision(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (audioDelayCounter <= 0)
        {
            turnOnAudio();

            Destroy(gameObject);
        }

        audioDelayCounter--;
    }

    void spawn()
    {
        foreach (enemyAreaType ea in sortedAreas)
        {
            Vector3 pos = Vector3.zero;
            for (int i = 0; i < ea.count; i++)
            {
                // Only the very first enemy across all area types gets the centre; it is still
                // culled if the centre lies outside every collider.
                if (spawnFirstInCenter)
                {
                    spawnFirstInCenter = false;
                    pos.x = transform.position.x;
                    pos.y = transform.position.y;
                }
                else
                {
                    pos.x = Random.Range(min.x, max.x);
                    pos.y = Random.Range(min.y, max.y);
                }

                pos.z = ea.z;

                GameObject go = Instantiate(ea.prefab, pos, Quaternion.identity);
                if (go != null)
                {
                    // Each prefab needs an AudioSource on its root object, because this line
                    // dereferences the result directly.
                    go.GetComponent<AudioSource>().enabled = false;
                    enemyDelay ed = go.AddComponent<enemyDelay>();
                    ed.t = enemyDelayDuration;
                    spawned.Add(go);
                }
            }
        }

        cullOutside();
    }

    void cullOutside()
    {
        keep = new List<GameObject>(totalCount);
        // The buffer holds totalCount + 10 hits per query, and OverlapCollider returns how many it
        // filled.
        Collider2D[] hitColliders = new Collider2D[totalCount + 10];
        ContactFilter2D f = new ContactFilter2D();
        // Only hits on the "enemy" and "enemy2" layers are returned, so the area's own layer-18
        // colliders are excluded.
        f.layerMask = LayerMask.GetMask("enemy") | LayerMask.GetMask("enemy2");
        f.useLayerMask = true;
        f.useDepth = false;
        f.useNormalAngle = false;
        f.useOutsideDepth = false;
        f.useOutsideNormalAngle = false;

        foreach (Collider2D c in colliders)
        {
            int cols = Physics2D.OverlapCollider(c, f, hitColliders);
            for (int i = 0; i < cols; i++)
            {
                GameObject go = hitColliders[i].gameObject;
                // An enemy overlapping several area colliders is added more than once; the
                // Contains check below is unaffected.
                if (spawned.Contains(go))
                {
                    keep.Add(go);
                }
            }
        }

        foreach (GameObject go in spawned)
        {
            if (!keep.Contains(go))
            {
                Destroy(go);
            }
        }
    }

    void turnOnAudio()
    {
        foreach (GameObject go in keep)
        {
            go.GetComponent<AudioSource>().enabled = true;
        }
    }

    void turnCollision(bool on)
    {
        foreach (Collider2D c in colliders)
        {
            if (on)
            {
                c.gameObject.layer = 18;
            }
            else
            {
                c.gameObject.layer = 0;
            }
        }
    }

    void calcExtents()
    {
        foreach (Collider2D c in colliders)
        {
            if (c.bounds.min.x < min.x)
            {
                min.x = c.bounds.min.x;
            }
            if (c.bounds.max.x > max.x)
            {
                max.x = c.bounds.max.x;
            }
            if (c.bounds.min.y < min.y)
            {
                min.y = c.bounds.min.y;
            }
            if (c.bounds.max.y > max.y)
            {
                max.y = c.bounds.max.y;
            }
        }
    }
}
