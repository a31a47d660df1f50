using UnityEngine;

/// <summary>
/// One kind of enemy in an enemySpawnAreaController; sorts by count, fewest first, so that a lone
/// enemy takes the area's centre spot.
/// </summary>
[System.Serializable]
public class enemyAreaType : System.IComparable<enemyAreaType>
{
    public GameObject prefab;
    public int count;
    public float z;

    public int CompareTo(enemyAreaType other)
    {
        return count.CompareTo(other.count);
    }
}
