using UnityEngine;

public class DragonController : MonoBehaviour
{
    /// <summary>
    /// The lane the dragon stands in (-1, 0 or 1).
    /// </summary>
    public int stripe;

    /// <summary>
    /// Local x where a dragon crossing the road starts.
    /// </summary>
    public float acrossStartX;
}
