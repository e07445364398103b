/*
 * In Start, calls InitObstacle(null) on the first Obstacle of each direct child; the part itself
 * and deeper descendants are not visited.
 */
using UnityEngine;

public class TerrainPart : MonoBehaviour
{
    public int IndexNumber { get; set; }

    void Start()
    {
        // Places the obstacles this part holds.
        foreach (Transform child in transform)
        {
            Obstacle obstacle = child.GetComponent<Obstacle>();
            if (obstacle != null)
            {
                obstacle.InitObstacle(null);
            }
        }
    }
}
