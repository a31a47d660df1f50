using UnityEngine;

/// <summary>
/// A spawn point that cools down for cooldown seconds after each use.
/// </summary>
public class spawnPointController : MonoBehaviour
{
    public float cooldown = 1;

    float t;

    // Update is called once per frame
    void Update()
    {
        t -= Time.deltaTime;
    }

    public void used()
    {
        t = cooldown;
    }

    public bool allow()
    {
        return t <= 0;
    }
}
