using UnityEngine;

/// <summary>
/// When trigger is set, shakes the transform about its rest point for duration seconds, then
/// clears trigger and settles back.
/// </summary>
public class shakeController : MonoBehaviour
{
    public float duration = 0.2f;
    public float amount = 0.1f;
    [HideInInspector]
    public bool trigger;

    Vector3 restPos;
    float t;

    // Update is called once per frame
    void Update()
    {
        if (!trigger)
        {
            return;
        }
        if (t <= 0)
        {
            restPos = transform.position;
            t = duration;
        }

        t -= Time.deltaTime;
        Vector3 pos = restPos;
        if (t > 0)
        {
            pos.x += Random.Range(-amount, amount);
            pos.y += Random.Range(-amount, amount);
        }
        else
        {
            trigger = false;
        }
        transform.position = pos;
    }
}
