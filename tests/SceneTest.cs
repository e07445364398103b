using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a new scene, built as the start builds it; its first frame starts it.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Scene.Build();
        GameController.IsSurvival = false;
        BuildingsController.IsMountains = false;
        Constants.isFromGameOver = false;
        Frame();
    }

    protected static UIController UI
    {
        get { return UIController.Instance; }
    }

    protected static void Frame()
    {
        PlayerLoop.RunFrame(Scene.FrameTime);
    }

    protected static bool Drawn(string text)
    {
        return GUI.drawn.Any(d => d.text == text);
    }

    /// <summary>
    /// Clicks the middle of the button drawn last frame with this text.
    /// </summary>
    protected static void Press(string text)
    {
        Rect rect = GUI.drawn.Single(d => d.kind == "button" && d.text == text).rect;
        Scene.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
    }
}
