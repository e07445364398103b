/*
 * Describes a placed track element, sorts its kind into obstacle, power-up or neither, and places
 * it on its lane when the level spawns it. The static helpers classify a GameObject by the
 * Obstacle component on it or on an ancestor. InitObstacle turns the Stripe and Height set
 * beforehand into a local position, using PersonController's lane width and altitudes, and then
 * does setup for each kind. Stripe, Height and, for aside arcs, FreeStripes must be assigned
 * before InitObstacle runs, and the object must already sit under a parent.
 */
using System.Collections.Generic;
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    public enum ObstacleType
    {
        Obstacle,
        Arc,
        Dragon,
        DragonRight,
        DragonLeft,
        Portal,
        Alcohol,
        Claw,
        Bonus,
        Bridge,
        WineBooster,
        GoldenStaff,
        ArcLanterns,
        DragonsFire,
        PortalEnd,
        ArcLeft,
        ArcMiddle,
        ArcRight,
    }

    public enum ObstaclePosition
    {
        OnGround,
        CharacterLevel
    }

    public enum ObstacleWidth
    {
        OneStripe,
        AllStripes
    }

    public enum ObstacleAvoidWay
    {
        Aside,
        Up,
        Down,
        UpDown,
        None,
    }

    public float Stripe { get; set; }
    public float Height { get; set; }
    public List<int> FreeStripes { get; set; }

    public ObstacleType Type;
    public ObstaclePosition Position;
    public ObstacleWidth Width;
    public ObstacleAvoidWay AvoidWay;
    public float lenght;
    public float Frequency;
    public List<BuildingsController.Environment.EnvironmentType> environmentTypes;

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Reads the index from the TerrainPart on the immediate parent, or gives -1 when that parent
    /// has none. The object must have a parent.
    /// </summary>
    public int IndexNumber
    {
        get
        {
            TerrainPart terrainPart = transform.parent.GetComponent<TerrainPart>();
            if (terrainPart != null)
            {
                return terrainPart.IndexNumber;
            }
            return -1;
        }
    }

    public static bool IsObstacleRecursively(GameObject gObj)
    {
        return ObstacleRecursively(gObj) != null;
    }

    /// <summary>
    /// Climbs from gObj toward the root and returns the first Obstacle, on gObj or an ancestor,
    /// whose type counts as an obstacle. A power-up component met along the way does not stop the
    /// search. An object with no parent is never tested and yields null, so the climb ends there.
    /// </summary>
    public static Obstacle ObstacleRecursively(GameObject gObj)
    {

        if (gObj.transform.parent == null)
        {
            return null;
        }
        if (IsObstacle(gObj))
        {
            return gObj.GetComponent<Obstacle>();
        }
        return ObstacleRecursively(gObj.transform.parent.gameObject);
    }

    /// <summary>
    /// Portal, Alcohol, Claw, Bonus, WineBooster, GoldenStaff and PortalEnd are not obstacles.
    /// Alcohol, Bonus and PortalEnd are not power-ups either.
    /// </summary>
    public static bool IsObstacleType(ObstacleType type)
    {
        return type == ObstacleType.Obstacle
               || type == ObstacleType.Arc
               || type == ObstacleType.ArcLeft
               || type == ObstacleType.ArcRight
               || type == ObstacleType.ArcMiddle
               || type == ObstacleType.Dragon
               || type == ObstacleType.DragonRight
               || type == ObstacleType.DragonLeft
               || type == ObstacleType.Bridge
               || type == ObstacleType.ArcLanterns
               || type == ObstacleType.DragonsFire;
    }

    public static bool IsObstacle(GameObject gObj)
    {
        Obstacle obstacle = gObj.GetComponent<Obstacle>();
        if (obstacle == null)
        {
            return false;
        }
        return IsObstacleType(obstacle.Type);
    }

    public static bool IsPowerUpType(ObstacleType type)
    {
        return type == ObstacleType.Claw || type == ObstacleType.Portal || type == ObstacleType.WineBooster || type == ObstacleType.GoldenStaff;
    }

    /// <summary>
    /// gObj must carry an Obstacle component, because its Type is read directly.
    /// </summary>
    public static bool IsPowerUp(GameObject gObj)
    {
        ObstacleType type = gObj.GetComponent<Obstacle>().Type;
        return IsPowerUpType(type);
    }

    /// <summary>
    /// Exact-type test behind the IsAlcohol-style helpers; it returns false when gObj has no
    /// Obstacle.
    /// </summary>
    private static bool IsObstacleType(GameObject gObj, ObstacleType type)
    {
        Obstacle obstacle = gObj.GetComponent<Obstacle>();
        if (obstacle == null)
        {
            return false;
        }

        return obstacle.Type == type;
    }

    public static bool IsAlcohol(GameObject gObj)
    {
        return IsObstacleType(gObj, ObstacleType.Alcohol);
    }

    public static bool IsPortal(GameObject gObj)
    {
        return IsObstacleType(gObj, ObstacleType.Portal);
    }

    public static bool IsWineBooster(GameObject gObj)
    {
        return IsObstacleType(gObj, ObstacleType.WineBooster);
    }

    public static bool IsGoldenStaff(GameObject gObj)
    {
        return IsObstacleType(gObj, ObstacleType.GoldenStaff);
    }

    public static bool IsClaw(GameObject gObj)
    {
        return IsObstacleType(gObj, ObstacleType.Claw);
    }

    /// <summary>
    /// Half the minimum forward speed: with forwardMinMovingSpeed 40 this is 20, and with 80 it is
    /// 40.
    /// </summary>
    float DragonAsideDefaultMovingSpeed
    {
        get { return 20 * (PersonController.Instance.forwardMinMovingSpeed / 40); }
    }

    public void InitObstacle(object initObject)
    {
        // Lane offset: Stripe -1 with stripeWidth 9.5 gives x = -9.5.
        float x = Stripe * PersonController.Instance.stripeWidth;
        // Both altitudes are taken as magnitudes, so the sign comes from Height. Positive Height
        // uses the up altitude and any other value the down one: Height -1 with movingDownAltitude
        // -3 gives y = -3. Alcohol sits at 0 during a wormhole.
        float y = (PersonController.Instance.IsWormHole && Type == ObstacleType.Alcohol ? 0 : Height) * Mathf.Abs(Height > 0 ? PersonController.Instance.movingUpAltitude : PersonController.Instance.movingDownAltitude);
        float z;
        // Character-level items add the person's stationary position expressed in the parent's
        // local space, using its y.
        if( Position == ObstaclePosition.OnGround ){
        	z = 0;
        }else{
        	z = transform.parent.InverseTransformPoint(PersonController.Instance.StationaryPosition).y;
        }
        transform.localPosition = new Vector3( x , y + z, 0 );
		transform.localRotation=Quaternion.identity;
		
        switch (Type)
        {
            case ObstacleType.Arc:
                // FreeStripes[0] is the open lane, and its box and plane children are hidden;
                // stripe -1 disables box1 and plane01. FreeStripes must hold at least one entry.
                if (AvoidWay == ObstacleAvoidWay.Aside)
                {
                    int s = FreeStripes[0];

					transform.FindChild("ModelHolder").FindChild(string.Format("box{0}", s + 2)).gameObject.active = false;
					transform.FindChild("ModelHolder").FindChild(string.Format("plane0{0}", s + 2)).gameObject.active = false;
                }
                break;

            case ObstacleType.Dragon:
                GetComponent<DragonController>().stripe = Mathf.RoundToInt(Stripe);
                // The free lanes become the two of -1, 0 and 1 that the dragon does not occupy:
                // Stripe 0 leaves {-1, 1}. A rounded stripe outside that set removes nothing.
                FreeStripes = new List<int> { -1, 0, 1 };
                FreeStripes.Remove(Mathf.RoundToInt(Stripe));
                break;

            case ObstacleType.DragonsFire:
                DragonsFireController dragonsFireController = GetComponent<DragonsFireController>();
                if (dragonsFireController != null)
                {
                    dragonsFireController.SetRoadHeight(BuildingsController.IsMountains ? 2.35f : .5f);
                }

                break;

            case ObstacleType.DragonRight:
                // Side dragons drop the computed x and start from acrossStartX. Their motion is
                // left disabled here with its velocity preset, scaled by current over minimum
                // forward speed: min 40 and current 60 give 20 × 1.5 = 30, so DragonRight moves at
                // -30 along x and DragonLeft at +30.
                transform.localPosition = new Vector3(GetComponent<DragonController>().acrossStartX, transform.localPosition.y, transform.localPosition.z);
                GetComponent<ConstantMotion>().enabled = false;
                GetComponent<ConstantMotion>().position = new Vector3(-DragonAsideDefaultMovingSpeed, 0, 0) * (PersonController.Instance.ForwardMovingSpeed / PersonController.Instance.forwardMinMovingSpeed) ;
                break;

            case ObstacleType.DragonLeft:
                transform.localPosition = new Vector3(GetComponent<DragonController>().acrossStartX, transform.localPosition.y, transform.localPosition.z);
                GetComponent<ConstantMotion>().enabled = false;
                GetComponent<ConstantMotion>().position = new Vector3(DragonAsideDefaultMovingSpeed, 0, 0) * (PersonController.Instance.ForwardMovingSpeed / PersonController.Instance.forwardMinMovingSpeed);
                break;

            case ObstacleType.Portal:
                break;

            case ObstacleType.Alcohol:

                break;

            case ObstacleType.Claw:

                break;
        }
    }



    /// <summary>
    /// With null it picks a random lane from -1 to 1, since the integer Range excludes 2; otherwise
    /// indexObj must be a boxed int. Lanes are 9.5 units apart, so lane 1 sits at x = 9.5, and y
    /// and z are kept.
    /// </summary>
    private int InitPositionByStripe(object indexObj)
    {
        int index;
        if (indexObj == null)
        {
            index = Random.Range(-1, 2);
        }
        else
        {
            index = (int)indexObj;
        }
        transform.localPosition = new Vector3(index * 9.5f, transform.localPosition.y, transform.localPosition.z);
        return index;
    }
}
