using UnityEngine;

public class ConstantMotion : MonoBehaviour
{
    /// <summary>
    /// Velocity in local units per second.
    /// </summary>
    public Vector3 position;

    void Update()
    {
        transform.localPosition = transform.localPosition + position * Time.deltaTime;
    }
}
