using UnityEngine;

/// <summary>
/// Spawns count random prefabs within radius around the offset position, then destroys itself.
/// </summary>
public class explodePrefabs : MonoBehaviour
{

    public int count = 1;
    public Vector3 offset = Vector3.zero;
    public float radius = 0.5f;

    public GameObject[] prefabs;

    // Use this for initialization
    void Start()
    {
        if (prefabs == null)
        {
            Destroy(gameObject);
            return;
        }

        for (int i=0; i<count; i++)
        {
            int ix = Random.Range(0, prefabs.Length);
            Vector3 pos = transform.position + offset;
            float rad = Random.value * radius;
            float ang = Random.value * Mathf.PI * 2;
            pos.x += Mathf.Cos(ang) * rad;
            pos.y += Mathf.Sin(ang) * rad;
            GameObject go = Instantiate(prefabs[ix], pos, Random.rotation);
            explode e = go.GetComponent<explode>();
            if (e != null)
            {
                // 1 at the centre down to 0 at the rim; a zero radius puts every piece at the
                // centre.
                e.heightForceScale = radius > 0 ? (radius - rad) / radius : 1;
            }

        }
        Destroy(gameObject);
    }
}
