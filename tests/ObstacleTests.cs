/*
 * Each test builds a terrain at local (0, 0, 50) holding a TerrainPart numbered 7, and hangs
 * Obstacle children under it. TerrainPart.Start calls InitObstacle on those children, so obstacles
 * must be parented before the part's first frame. The asserts then check the placement and state
 * that InitObstacle is expected to leave.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ObstacleTests : SceneTest
{
    readonly GameObject terrain;

    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own terrain.
    /// </summary>
    public ObstacleTests()
    {
        terrain = new GameObject("Terrain");
        terrain.transform.localPosition = new Vector3(0, 0, 50);
        terrain.AddComponent<TerrainPart>().IndexNumber = 7;
    }

    /// <summary>
    /// The obstacle is parented at creation so that TerrainPart.Start finds it; stripe and height
    /// default to 0.
    /// </summary>
    Obstacle Add(Obstacle.ObstacleType type, float stripe = 0, float height = 0)
    {
        GameObject child = new GameObject(type.ToString());
        child.transform.parent = terrain.transform;
        Obstacle obstacle = child.AddComponent<Obstacle>();
        obstacle.Type = type;
        obstacle.Stripe = stripe;
        obstacle.Height = height;
        return obstacle;
    }

    static GameObject Under(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    [Fact]
    public void ObstacleKinds()
    {
        Obstacle arc = Add(Obstacle.ObstacleType.Arc);
        Obstacle claw = Add(Obstacle.ObstacleType.Claw);
        Assert.True(Obstacle.IsObstacle(arc.gameObject));
        Assert.False(Obstacle.IsObstacle(claw.gameObject) || Obstacle.IsObstacle(terrain));
        Assert.True(Obstacle.IsPowerUp(claw.gameObject) && Obstacle.IsClaw(claw.gameObject));
        Assert.False(Obstacle.IsPortal(claw.gameObject) || Obstacle.IsPowerUp(arc.gameObject));
        Assert.Equal(7, arc.IndexNumber);
        // An Obstacle with no TerrainPart among its ancestors is expected to report -1.
        Assert.Equal(-1, Under(Under(new GameObject("Root"), "NoTerrain"), "x").AddComponent<Obstacle>().IndexNumber);
    }

    [Fact]
    public void ObstacleRecursivelyNeverChecksTheRoot()
    {
        Obstacle arc = Add(Obstacle.ObstacleType.Arc);
        Assert.Same(arc, Obstacle.ObstacleRecursively(Under(arc.gameObject, "Model")));
        terrain.AddComponent<Obstacle>().Type = Obstacle.ObstacleType.Obstacle;
        // An Obstacle added to the terrain itself is not expected to count, while
        // ObstacleRecursively above finds one on a parent of the given object.
        Assert.False(Obstacle.IsObstacleRecursively(terrain));
    }

    [Fact]
    public void InitObstaclePlacesByLaneAltitudeAndLevel()
    {
        // The expected positions come from Scene's values: lane 1 × stripeWidth 9.5 gives x 9.5,
        // height 1 gives movingUpAltitude 6, and -1 gives -9.5 and -3. CharacterLevel gives the
        // person's y of 2.
        Obstacle up = Add(Obstacle.ObstacleType.Obstacle, 1, 1);
        Obstacle down = Add(Obstacle.ObstacleType.Obstacle, -1, -1);
        Obstacle level = Add(Obstacle.ObstacleType.Obstacle);
        level.Position = Obstacle.ObstaclePosition.CharacterLevel;
        Obstacle alcohol = Add(Obstacle.ObstacleType.Alcohol, 0, 1);
        // WormHole is attached before the frame that places the obstacles; with it, alcohol at
        // height 1 is expected at y 0.
        PowerUp.AttachPowerUp(PersonController.Instance.gameObject, PowerUp.PowerUpType.WormHole, null);
        Frame();
        Assert.Equal(new Vector3(9.5f, 6, 0), up.transform.localPosition);
        Assert.Equal(new Vector3(-9.5f, -3, 0), down.transform.localPosition);
        Assert.Equal(2f, level.transform.localPosition.y);
        Assert.Equal(0f, alcohol.transform.localPosition.y);
    }

    [Fact]
    public void InitObstacleOpensTheArcsFreeLaneAndTheDragonsOthers()
    {
        Obstacle arc = Add(Obstacle.ObstacleType.Arc);
        arc.FreeStripes = new List<int> { 1 };
        GameObject model = Under(arc.gameObject, "ModelHolder");
        GameObject[] parts = { Under(model, "box1"), Under(model, "box3"), Under(model, "plane03") };
        // For a dragon in lane -1, the other two lanes, 0 and 1, are expected as its FreeStripes.
        Obstacle dragon = Add(Obstacle.ObstacleType.Dragon, -1);
        dragon.gameObject.AddComponent<DragonController>();
        Frame();
        Assert.True(parts[0].active);
        Assert.False(parts[1].active || parts[2].active);
        Assert.Equal(-1, dragon.GetComponent<DragonController>().stripe);
        Assert.Equal(new List<int> { 0, 1 }, dragon.FreeStripes);
    }

    [Fact]
    public void DragonsFireRoadHeightFollowsTheMountains()
    {
        Obstacle road = Add(Obstacle.ObstacleType.DragonsFire);
        road.gameObject.AddComponent<DragonsFireController>();
        Frame();
        Assert.Equal(0.5f, road.transform.localPosition.y);
        // IsMountains is a static that neither Scene.Build nor PlayerLoop.Clear resets, so it
        // stays true afterwards in the same process.
        BuildingsController.IsMountains = true;
        // Called directly, because Start runs only once for each behaviour.
        road.InitObstacle(null);
        Assert.Equal(2.35f, road.transform.localPosition.y);
    }

    [Fact]
    public void CrossingDragonsStartStillAndMoveOnceEnabled()
    {
        Obstacle right = Add(Obstacle.ObstacleType.DragonRight);
        Obstacle left = Add(Obstacle.ObstacleType.DragonLeft);
        foreach (Obstacle dragon in new[] { right, left })
        {
            dragon.gameObject.AddComponent<DragonController>().acrossStartX = 30;
            dragon.gameObject.AddComponent<ConstantMotion>();
        }
        // At speed 80, the crossing velocities are expected to be half of it: -40 on x for
        // DragonRight and +40 for DragonLeft.
        PersonController.Instance.ForwardMovingSpeed = 80;
        Frame();
        Assert.Equal(-40f, right.GetComponent<ConstantMotion>().position.x);
        Assert.Equal(40f, left.GetComponent<ConstantMotion>().position.x);
        Frame();
        // After a second frame, the left dragon is still at acrossStartX, so its ConstantMotion is
        // expected to start disabled.
        Assert.Equal(30f, left.transform.localPosition.x);
        left.GetComponent<ConstantMotion>().enabled = true;
        // At timeScale 1 this is 4 frames of 0.125 s: 40 × 0.5 = 20, so x goes from 30 to 50.
        Scene.Wait(0.5f);
        Assert.Equal(50f, left.transform.localPosition.x);
    }
}
