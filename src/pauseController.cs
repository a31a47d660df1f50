using UnityEngine;

/// <summary>
/// Whether the game is paused, set by whatever pauses it.
/// </summary>
public class pauseController : MonoBehaviour
{
    [HideInInspector]
    public static pauseController sharedInstance;

    [HideInInspector]
    public bool isPaused;

    void Awake()
    {
        pauseController.sharedInstance = this;
    }

    private void OnDestroy()
    {
        pauseController.sharedInstance = null;
    }
}
