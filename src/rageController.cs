using UnityEngine;

/// <summary>
/// Whether the player is raging, set by whatever starts the rage.
/// </summary>
public class rageController : MonoBehaviour
{
    [HideInInspector]
    public static rageController sharedInstance;

    [HideInInspector]
    public bool raging;

    void Awake()
    {
        rageController.sharedInstance = this;
    }

    private void OnDestroy()
    {
        rageController.sharedInstance = null;
    }

    public bool isRaging()
    {
        return raging;
    }
}
