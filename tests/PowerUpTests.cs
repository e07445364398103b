/*
 * Tests the static PowerUp API against the person of a freshly built scene. Attaching a type
 * returns a duration and stores it on the component. Reattaching the same type restarts it instead
 * of stacking a second one. The end callback runs once before the component is removed, and
 * unattaching removes one type or all of them.
 */
using UnityEngine;
using Xunit;

public class PowerUpTests : SceneTest
{
    /// <summary>
    /// This person belongs to the scene that the base constructor builds for each test.
    /// </summary>
    static GameObject Person
    {
        get { return PersonController.Instance.gameObject; }
    }

    [Fact]
    public void DurationIsTheLevelsTimesTimeScale()
    {
        PowerUp.SetPowerUpDurationTimeForPowerUpType(PowerUp.PowerUpType.WormHole, 5);
        PowerUp.SetPowerUpDurationTimeForPowerUpType(PowerUp.PowerUpType.WormHole, 6);
        Time.timeScale = 0.5f;
        Assert.Equal(25f, PowerUp.AttachPowerUp(Person, PowerUp.PowerUpType.WormHole, null));
        Assert.Equal(25f, Person.GetComponent<PowerUp>().duration);
        // Setting WormHole's duration leaves TigerClaw still reading 5.
        Assert.Equal(5f, PowerUp.GetPowerUpDurationTimeForPowerUpType(PowerUp.PowerUpType.TigerClaw));
    }

    [Fact]
    public void ReattachingRestartsTheTimer()
    {
        PowerUp.AttachPowerUp(Person, PowerUp.PowerUpType.WineBooster, null);
        Frame();
        Scene.Wait(3);
        // Reattaching WineBooster after 3 seconds must reset Progress to 0 and still leave a
        // single component.
        PowerUp.AttachPowerUp(Person, PowerUp.PowerUpType.WineBooster, null);
        Assert.Equal(0f, Person.GetComponent<PowerUp>().Progress);
        Scene.Wait(3);
        Assert.Single(Person.GetComponents<PowerUp>());
    }

    [Fact]
    public void TheEndCallsOnEndThenRemovesTheComponent()
    {
        int ended = 0;
        PowerUp.AttachPowerUp(Person, PowerUp.PowerUpType.GoldenStaff, () => ended++);
        Frame();
        Scene.Wait(5);
        // At 5 seconds GoldenStaff is still attached; 0.25 seconds later onEnd has run exactly
        // once and the component is gone.
        Assert.True(PowerUp.IsPowerUpAttached(Person, PowerUp.PowerUpType.GoldenStaff));
        Scene.Wait(0.25f);
        Assert.Equal(1, ended);
        Assert.False(PowerUp.IsPowerUpAttached(Person, PowerUp.PowerUpType.GoldenStaff));
    }

    [Fact]
    public void UnattachRemovesOneOrAll()
    {
        PowerUp.AttachPowerUp(Person, PowerUp.PowerUpType.GoldenStaff, null);
        PowerUp.AttachPowerUp(Person, PowerUp.PowerUpType.TigerClaw, null);
        PowerUp.UnattachPowerUp(Person, PowerUp.PowerUpType.GoldenStaff);
        // Removal is checked only after a frame has run.
        Frame();
        Assert.False(PowerUp.IsPowerUpAttached(Person, PowerUp.PowerUpType.GoldenStaff));
        Assert.True(PowerUp.IsPowerUpAttached(Person, PowerUp.PowerUpType.TigerClaw));
        PowerUp.UnattachPowerUps(Person);
        Frame();
        Assert.Empty(Person.GetComponents<PowerUp>());
    }
}
