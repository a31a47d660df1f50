using UnityEngine;

/// <summary>
/// Where its object heads: the inspector point, or the player's position while the type is Player.
/// </summary>
public class targetController : MonoBehaviour
{
    public enum TargetType
    {
        Point,
        Player
    }

    public Vector3 targetPos;

    TargetType type;
    float t;

    // Update is called once per frame
    void Update()
    {
        if (type == TargetType.Point)
        {
            return;
        }

        targetPos = playerManager.sharedInstance.getPlayerPos();
        t -= Time.deltaTime;
        if (t <= 0)
        {
            // Back to the default; targetPos keeps its last point.
            type = TargetType.Point;
        }
    }

    public void changeTo(TargetType newType, float duration)
    {
        type = newType;
        t = duration;
    }
}
