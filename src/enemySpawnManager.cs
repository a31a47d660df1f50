/*
 * Hands out enemy spawn points through a static sharedInstance. Start caches every object tagged
 * "enemySpawnPoint". getSpawnPosition returns the first one whose spawnPointController allows a
 * spawn, and spawn marks that point used and instantiates the prefab there. enemyManager calls
 * these two methods in that order.
 */
using UnityEngine;

public class enemySpawnManager : MonoBehaviour
{

    private GameObject[] spawnPoints;

    [HideInInspector]
    public static enemySpawnManager sharedInstance;

    void Awake()
    {
        enemySpawnManager.sharedInstance = this;
    }

    private void OnDestroy()
    {
        enemySpawnManager.sharedInstance = null;
    }

    void Start()
    {
        spawnPoints = GameObject.FindGameObjectsWithTag("enemySpawnPoint");
    }

    public bool getSpawnPosition(out spawnPointController spCont)
    {
        spCont = null;

        // The scan stops at the first allowed point, so earlier points in FindGameObjectsWithTag
        // order are always preferred. If no point allows a spawn, the method returns false with
        // spCont null.
        foreach (GameObject go in spawnPoints)
        {
            spawnPointController spc = go.GetComponent<spawnPointController>();
            if (spc.allow())
            {
                spCont = spc;
                return true;
            }
        }

        return false;
    }

    public bool spawn(GameObject prefab, spawnPointController spc)
    {
        spc.used();
        GameObject enemy = Instantiate(prefab, spc.transform.position, Quaternion.identity);
        return enemy != null;
    }
}
