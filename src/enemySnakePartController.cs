/*
 * Grows a snake's body as a chain. Once a part has moved minSpawnDistance from where it started,
 * it instantiates the next part at that starting point, connects it through its own
 * DistanceJoint2D, and gives it one fewer maxBodyParts. A part whose count is zero spawns nothing
 * and removes its joint. setName numbers each part one higher than its parent.
 */
using UnityEngine;

public class enemySnakePartController : enemyBaseController
{
    public float minSpawnDistance = 2;
    [HideInInspector]
    public int maxBodyParts = 15;

    /// <summary>
    /// Starts at -1, so a head that was never given a name makes its first child "snake part 0".
    /// </summary>
    private int nameIndex = -1;

    public GameObject bodyPart;

    Rigidbody2D rb;
    DistanceJoint2D joint;
    GameObject childPart;

    private Vector2 startingPos = Vector2.zero;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        startingPos = rb.position;
        joint = GetComponent<DistanceJoint2D>();
        // The last part has no child to connect, so its joint is removed.
        if (maxBodyParts == 0)
        {
            Destroy(joint);
            joint = null;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // If the child is later destroyed, Unity's null comparison makes childPart null again, and
        // a replacement is spawned.
        if (childPart == null && maxBodyParts > 0)
        {
            if ((rb.position - startingPos).magnitude >= minSpawnDistance)
            {
                // instantiate the next part
                childPart = Instantiate(bodyPart, startingPos, Quaternion.identity);
                if (childPart != null)
                {
                    joint.connectedBody = childPart.GetComponent<Rigidbody2D>();
                    enemySnakePartController child = childPart.GetComponent<enemySnakePartController>();
                    child.maxBodyParts = maxBodyParts - 1;
                    child.setName(nameIndex + 1);
                }
            }
        }
    }

    public void setName(int i)
    {
        nameIndex = i;
        name = "snake part " + i;
    }
}
