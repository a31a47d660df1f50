/*
 * Gives a 3D Rigidbody one random impulse and one random torque in Start, then removes this
 * component. Without a Rigidbody, the component removes itself and does nothing else.
 */
using UnityEngine;

public class explode : MonoBehaviour
{
    public float torqueScale = 1;
    public float forceScale = 1;
    [HideInInspector]
    public float heightForceScale = 1;

    private Vector3 vel = Vector3.zero;
    private Vector3 tor = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        Rigidbody rb = GetComponent<Rigidbody>();
        if (rb == null)
        {
            Destroy(this);
            return;
        }
        vel.x = Random.Range(-2.0f, 2.0f);
        // heightForceScale scales only the y part; explodePrefabs lowers it for pieces placed
        // farther from the centre.
        vel.y = Random.Range(-2.0f, 2.0f) * heightForceScale;
        // z is always between -2.5 and -1, so every piece is pushed toward negative z. Each torque
        // axis lies between -25 and 25 before torqueScale is applied.
        vel.z = Random.Range(-2.5f, -1f);
        tor.x = ((Random.value * 50.0f) - 25) * torqueScale;
        tor.y = ((Random.value * 50.0f) - 25) * torqueScale;
        tor.z = ((Random.value * 50.0f) - 25) * torqueScale;

        rb.AddForce(vel * forceScale, ForceMode.Impulse);
        rb.AddTorque(tor);
        Destroy(this);
    }
}
