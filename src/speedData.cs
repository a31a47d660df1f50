using UnityEngine;

/// <summary>
/// Top speed and the impulse per physics step for the momentum code.
/// </summary>
public class speedData : MonoBehaviour
{
    public float maxVel = 5;
    public float force = 0.5f;

    public float getMaxVel()
    {
        return maxVel;
    }

    public float getForce()
    {
        return force;
    }
}
