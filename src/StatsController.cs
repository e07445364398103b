/*
 * Holds the run's score, distance, bottle count and multiplier, reachable through Instance once
 * Awake has run.
 */
using UnityEngine;

public class StatsController : MonoBehaviour
{
    public static StatsController Instance;

    public int Score { get; set; }
    public int Distance { get; set; }
    public int BottlesCount { get; set; }
    public int Multiplier { get; set; }

    void Awake()
    {
        Instance = this;
    }
}
