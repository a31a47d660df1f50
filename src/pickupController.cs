using UnityEngine;

/// <summary>
/// On the player: the pickup it holds, set by whatever picks it up.
/// </summary>
public class pickupController : MonoBehaviour
{
    [HideInInspector]
    public GameObject held;

    public bool isHolding()
    {
        return held != null;
    }
}
