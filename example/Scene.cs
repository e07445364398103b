using UnityEngine;

/// <summary>
/// Builds the scene the game's scripts expect, with the values Unity's inspector would hold, on a
/// screen twice the reference size; the art is blank placeholders. The example and the tests use it.
/// </summary>
public static class Scene
{
    /// <summary>
    /// RunFrame multiplies this by Time.timeScale, so a frame run while paused (timeScale 0) adds
    /// no game time.
    /// </summary>
    public const float FrameTime = 0.125f;

    public static void Build()
    {
        // GameObject.all is static, so without Clear the objects of an earlier Build, such as a
        // previous test's, would keep getting messages; Clear also sets timeScale back to 1 and
        // time to 0.
        PlayerLoop.Clear();
        // This is twice the 960×640 reference, so Tools.ScaleRect doubles every size, and every
        // position whose flag is set: dialogOkRect (430, 560, 100, 50) is drawn at (860, 1120,
        // 200, 100).
        Screen.width = 1920;
        Screen.height = 1280;

        // Awake copies forwardMinMovingSpeed (40) into ForwardMovingSpeed and records
        // StationaryPosition as (0, 2, 0), which is why these fields are set before any frame
        // runs.
        PersonController person = new GameObject("Person").AddComponent<PersonController>();
        person.transform.localPosition = new Vector3(0, 2, 0);
        person.forwardMinMovingSpeed = 40;
        person.stripeWidth = 9.5f;
        person.movingUpAltitude = 6;
        person.movingDownAltitude = -3;
        new GameObject("GameController").AddComponent<GameController>();
        new GameObject("StatsController").AddComponent<StatsController>();
        // PlayWhenPressed reads Instance.buttonClick for each pressed button.
        new GameObject("AudioController").AddComponent<AudioController>().buttonClick = new AudioClip { name = "click" };

        GameObject ui = new GameObject("UI");
        UIController controller = ui.AddComponent<UIController>();
        controller.inGameMenu = Child(ui, "InGameMenu").transform;
        controller.pausedMenu = Child(ui, "PauseMenu").transform;
        controller.deathScreenMenu = Child(ui, "DeathScreenMenu").transform;
        foreach (Transform menu in new[] { controller.pausedMenu, controller.deathScreenMenu })
        {
            MenuScreen screen = menu.gameObject.AddComponent<MenuScreen>();
            screen.dialogRect = new Rect(280, 460, 400, 80);
            screen.dialogOkRect = new Rect(430, 560, 100, 50);
        }
        controller.ConfirmPop = Child(ui, "ConfirmPop");
        controller.ConfirmPop.AddComponent<ConfirmPopButtons>();
        controller.ConfirmPop.SetActive(false);

        controller.inGameSkin = new GUISkin { name = "inGameSkin" };
        controller.menuSkin = new GUISkin { name = "menuSkin", font = new Font { name = "menu" } };
        controller.deathScreenTextFont = new Font { name = "deathScreenText" };
        controller.deathScreenScoreFont = new Font { name = "deathScreenScore" };
        controller.Rightfont = new Font { name = "right" };
        controller.cameraButton = new Texture2D { name = "cameraButton" };
        controller.pauseButton = new Texture2D { name = "pauseButton" };
        controller.goldenStaffIcon = new Texture2D { name = "goldenStaffIcon" };
        controller.wormholeIcon = new Texture2D { name = "wormholeIcon" };
        controller.wineBoosterIcon = new Texture2D { name = "wineBoosterIcon" };
        controller.tigerClawIcon = new Texture2D { name = "tigerClawIcon" };

        controller.cameraButtonRect = new Rect(20, 20, 80, 80);
        controller.pauseButtonRect = new Rect(860, 20, 80, 80);
        controller.powerUpIconRect = new Rect(20, 240, 60, 60);
        controller.pauseButtonsPos = new Vector2(380, 200);
        controller.buttonsSize = new Vector2(200, 60);
        controller.buttonsPaddingY = 80;
        controller.pauseMenuLeftTextRect = new Rect(40, 200, 160, 40);
        controller.pauseMenuRightTextRect = new Rect(210, 200, 160, 40);
        controller.pauseMenuTextPadding = 50;
        controller.deathScreenTextRect = new Rect(280, 60, 400, 50);
        controller.deathScreenScoreRect = new Rect(280, 120, 400, 60);
        controller.deathScreenLeftTextRect = new Rect(40, 200, 160, 40);
        controller.deathScreenRightTextRect = new Rect(210, 200, 160, 40);
        controller.deathScreenTextPadding = 50;

        controller.alcoholBar = new UIController.ProgressBar
        {
            position = new Vector3(0.5f, 0.9f, 0),
            width = 0.3f,
            background = Child(ui, "AlcoholBarBackground").AddComponent<GUITexture>(),
            foreground = Child(ui, "AlcoholBarForeground").AddComponent<GUITexture>(),
        };
    }

    public static void Wait(float seconds)
    {
        // Runs one frame per started FrameTime: 0.5 s gives t = 0, 0.125, 0.25 and 0.375, so 4
        // frames; 0.2 s gives 2 frames (0.25 s); zero or less runs none.
        for (float t = 0; t < seconds; t += FrameTime)
        {
            PlayerLoop.RunFrame(FrameTime);
        }
    }

    /// <summary>
    /// Clicks at a screen point in the next frame, then runs one more frame to draw the result.
    /// </summary>
    public static void Click(float x, float y)
    {
        // The click reaches this frame's OnGUI calls, where the first GUI.Button that contains it
        // takes it. The second frame redraws, so GUI.drawn shows the screen after the click took
        // effect.
        PlayerLoop.RunFrame(FrameTime, new Vector2(x, y));
        PlayerLoop.RunFrame(FrameTime);
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}

/// <summary>
/// The confirmation popup's Yes and No buttons, which the scene wires to UIController.
/// </summary>
public class ConfirmPopButtons : MonoBehaviour
{
    void OnGUI()
    {
        // At 1920×1280, Yes is drawn at (660, 960, 280, 120) and No at (980, 960, 280, 120), so
        // the two never overlap.
        if (AudioController.ButtonSound(Tools.ScaleRect(new Rect(330, 480, 140, 60), true), "Yes"))
        {
            UIController.Instance.OnYesClicked();
        }
        if (AudioController.ButtonSound(Tools.ScaleRect(new Rect(490, 480, 140, 60), true), "No"))
        {
            UIController.Instance.OnNoClicked();
        }
    }
}
