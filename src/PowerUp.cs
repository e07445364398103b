/*
 * Times a power-up held as a component on a GameObject. Attaching adds one component per type or
 * reuses the existing one. Update fires OnEnd and removes the component once duration has passed
 * since startTime, and Progress reports the elapsed fraction. Durations are stored per type in
 * PlayerPrefs and fall back to the level-0 column of DurationArray.
 */
using System.Linq;
using UnityEngine;

public class PowerUp : MonoBehaviour
{
    /// <summary>
    /// Order matters: GoldenStaff, WormHole, WineBooster and TigerClaw index rows 0 to 3 of
    /// DurationArray, and None has no row.
    /// </summary>
    public enum PowerUpType
    {
        GoldenStaff,
        WormHole,
        WineBooster,
        TigerClaw,
        None,
    }

    public PowerUpType powerUpType;
    public float duration;
    float startTime = 0;

    /// <summary>
    /// One row per power-up type; the columns are upgrade levels 0 to 5.
    /// </summary>
    static readonly float[,] DurationArray = new[,]
    {
        {5f, 10f, 15f, 25f, 30f , 35f },
        {7f, 15f, 25f, 30f, 40f , 50f },
        {5f, 10f, 15f, 25f, 30f , 35f },
        {5f, 10f, 15f, 25f, 30f , 35f},
    };
    static readonly string PowerUpDurationPrefix = "PowerUpDurationTime";

    public delegate void PowerUpEventsHandler();

    public event PowerUpEventsHandler OnEnd;
    void Start()
    {
        startTime = Time.time;
    }

    void Update()
    {
        if (IsEnded)
        {
            End();
        }
    }

    void End()
    {
        if (OnEnd != null)
        {
            OnEnd();
        }
        Destroy(this);
    }

    bool IsEnded
    {
        get
        {
            return (Time.time > startTime + duration);
        }
    }

    public float Progress
    {
        get
        {
            return (Time.time - startTime) / duration;
        }
    }

    private static PowerUp GetPowerUp(GameObject gObj, PowerUpType type)
    {
        PowerUp[] powerUps = gObj.GetComponents<PowerUp>();

        return
            powerUps.FirstOrDefault(
                powerUp =>
                    powerUp.powerUpType == type
            );
    }

    public static bool IsPowerUpAttached(GameObject gObj, PowerUpType type)
    {
        if (GetPowerUp(gObj, type) != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The duration is multiplied by Time.timeScale, so 10 s at scale 0.5 becomes 5. On a reused
    /// component, assigning OnEnd replaces any handler already there, and re-attaching restarts its
    /// timer.
    /// </summary>
    public static float AttachPowerUp(GameObject gObj, PowerUpType type, PowerUpEventsHandler onEnd)
    {
        AttachPowerUp(gObj, type, GetPowerUpDurationTimeForPowerUpType(type) * Time.timeScale).OnEnd = onEnd;
        return GetPowerUpDurationTimeForPowerUpType( type ) * Time.timeScale;
    }

    private static PowerUp AttachPowerUp(GameObject gObj, PowerUpType type, float duration)
    {
        PowerUp pw = GetPowerUp(gObj, type);
        if (pw != null)
        {
            pw.startTime = Time.time;
        }
        else
        {
            pw = gObj.AddComponent<PowerUp>();
            pw.powerUpType = type;
        }
        pw.duration = duration;
        return pw;
    }

    public static void UnattachPowerUp(GameObject gObj, PowerUpType type)
    {
        PowerUp pw = GetPowerUp(gObj, type);
        Destroy(pw);
    }

    public static void UnattachPowerUps(GameObject gObj)
    {
        PowerUp[] powerUps = gObj.GetComponents<PowerUp>();
        foreach (PowerUp pw in powerUps)
        {
            Destroy(pw);
        }
    }

    public static float GetPowerUpDurationTimeForPowerUpType(PowerUpType type)
    {
        // The key is the type name plus the prefix, e.g. WormHolePowerUpDurationTime. With nothing
        // stored, WormHole defaults to 7.
        return PlayerPrefs.GetFloat(type + PowerUpDurationPrefix, DurationArray[(int)type, 0]);
    }

    public static void SetPowerUpDurationTimeForPowerUpType(PowerUpType type, int level)
    {
        // Levels above 5 leave the stored value unchanged; level 3 stores 30 for WormHole.
        if (level <= 5)
        {
            PlayerPrefs.SetFloat(type + PowerUpDurationPrefix, DurationArray[(int)type, level]);
        }
    }
}
