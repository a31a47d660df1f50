using UnityEngine;

/// <summary>
/// Holds the player's object and HUD for the rest of the game.
/// </summary>
public class playerManager : MonoBehaviour
{
    [HideInInspector]
    public static playerManager sharedInstance;

    public GameObject player;
    public playerUIController playerUI;

    void Awake()
    {
        playerManager.sharedInstance = this;
    }

    private void OnDestroy()
    {
        playerManager.sharedInstance = null;
    }

    public Vector3 getPlayerPos()
    {
        return player.transform.position;
    }

    public bool isAlive()
    {
        // A destroyed player's object compares equal to null.
        return player != null;
    }
}
