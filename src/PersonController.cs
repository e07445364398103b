/*
 * Holds the runner's tuning fields and run state, and publishes itself through the static Instance
 * when Awake runs.
 */
using UnityEngine;

public class PersonController : MonoBehaviour
{
    public enum ViewType
    {
        BackView,
        FrontView,
    }

    public static PersonController Instance;
    public static ViewType PersonView;

    public float forwardMinMovingSpeed;
    public float stripeWidth;
    public float movingUpAltitude;
    public float movingDownAltitude;

    public float ForwardMovingSpeed { get; set; }

    /// <summary>
    /// World position where the person stands, taken when the scene starts.
    /// </summary>
    public Vector3 StationaryPosition { get; private set; }

    /// <summary>
    /// 0..100.
    /// </summary>
    public float Alcohol { get; set; }

    public bool IsWormHole
    {
        get { return PowerUp.IsPowerUpAttached(gameObject, PowerUp.PowerUpType.WormHole); }
    }

    void Awake()
    {
        Instance = this;
        // These read the inspector-set minimum speed and the start position, so both must be set
        // before the object's first frame.
        ForwardMovingSpeed = forwardMinMovingSpeed;
        StationaryPosition = transform.position;
    }
}
