using UnityEngine;

/// <summary>
/// Destroys its GameObject once t times timeScaler seconds have passed.
/// </summary>
public class cleanup : MonoBehaviour
{
    [HideInInspector]
    public float t = 1;
    [HideInInspector]
    public float timeScaler = 1;

    float age;

    // Update is called once per frame
    void Update()
    {
        age += Time.deltaTime;
        if (age >= t * timeScaler)
        {
            Destroy(gameObject);
        }
    }
}
