using UnityEngine;

/// <summary>
/// Base of every enemy: each live enemy counts itself in enemyManager.totalEnemiesLeft.
/// </summary>
public class enemyBaseController : MonoBehaviour
{
    void Awake()
    {
        if (enemyManager.sharedInstance != null)
        {
            enemyManager.sharedInstance.totalEnemiesLeft++;
        }
    }

    private void OnDestroy()
    {
        if (enemyManager.sharedInstance != null)
        {
            enemyManager.sharedInstance.totalEnemiesLeft--;
        }
    }
}
