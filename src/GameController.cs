using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Instance;

    /// <summary>
    /// Survival mode: the alcohol bar shows the person's alcohol and no power-up icon is drawn.
    /// </summary>
    public static bool IsSurvival;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // The scene starts the first run as a new game does.
        Reset(1);
    }

    public static void Pause()
    {
        Time.timeScale = 0;
        UIController.Instance.SetUiType(UIController.UIType.Pause);
    }

    public static void Resume()
    {
        Time.timeScale = 1;
        UIController.Instance.SetUiType(UIController.UIType.InGame);
    }

    /// <summary>
    /// 1 starts a new run; 0 leaves the run for the main menu, which is not part of this scene.
    /// </summary>
    public void Reset(int newGame)
    {
        Time.timeScale = 1;
        PowerUp.UnattachPowerUps(PersonController.Instance.gameObject);
        StatsController.Instance.Score = 0;
        StatsController.Instance.Distance = 0;
        StatsController.Instance.BottlesCount = 0;
        StatsController.Instance.Multiplier = 1;
        UIController.Instance.hasShowAds = false;
        UIController.Instance.SetUiType(newGame == 1 ? UIController.UIType.InGame : UIController.UIType.None);
    }
}
