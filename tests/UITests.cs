/*
 * Drives the UI through the base class's Press and Drawn helpers, which read the buttons and text
 * drawn in the previous frame. The tests check menu switching, pausing, stats, confirmation
 * popups, the alcohol bar and death-screen interstitial requests. Static flags such as IsSurvival,
 * and PlayerPrefs, are set before a Frame call so that the next frame's drawing reflects them.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class UITests : SceneTest
{
    [Fact]
    public void SetUiTypeShowsOnlyTheAskedMenu()
    {
        UI.SetUiType(UIController.UIType.DeathScreen);
        Assert.True(UI.deathScreenMenu.gameObject.active);
        Assert.False(UI.inGameMenu.gameObject.active);
        UI.SetUiType(UIController.UIType.None);
        Assert.False(UI.deathScreenMenu.gameObject.active || UI.inGameMenu.gameObject.active || UI.pausedMenu.gameObject.active);
    }

    [Fact]
    public void PauseButtonStopsTimeAndResumeRestoresIt()
    {
        // The pause button's rect has only its y position scaled to the screen.
        Assert.Contains(("button", "pauseButton", new Rect(860, 40, 160, 160)), GUI.drawn);
        Press("pauseButton");
        Assert.Equal(UIController.UIType.Pause, UI.CurrentType);
        float time = Time.time;
        Scene.Wait(1);
        // While the game is paused, Time.time stays put across a one-second wait; Resume then puts
        // timeScale back to 1.
        Assert.Equal(time, Time.time);
        Press("Resume");
        Assert.Equal(UIController.UIType.InGame, UI.CurrentType);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Drawn("pauseButton"));
    }

    [Fact]
    public void CameraButtonTogglesTheView()
    {
        PersonController.ViewType view = PersonController.PersonView;
        Press("cameraButton");
        Assert.NotEqual(view, PersonController.PersonView);
        Press("cameraButton");
        // Two presses bring the view back to where it began.
        Assert.Equal(view, PersonController.PersonView);
    }

    [Fact]
    public void PowerUpIconIsDrawnOutsideSurvivalOnly()
    {
        PowerUp.AttachPowerUp(PersonController.Instance.gameObject, PowerUp.PowerUpType.TigerClaw, null);
        Frame();
        Assert.True(Drawn("tigerClawIcon"));
        // Switching to survival hides the icon from the next frame on.
        GameController.IsSurvival = true;
        Frame();
        Assert.False(Drawn("tigerClawIcon"));
    }

    [Fact]
    public void AlcoholBarDrainsWithThePowerUpAndShowsAlcoholInSurvival()
    {
        PowerUp.SetPowerUpDurationTimeForPowerUpType(PowerUp.PowerUpType.GoldenStaff, 1);
        PowerUp.AttachPowerUp(PersonController.Instance.gameObject, PowerUp.PowerUpType.GoldenStaff, null);
        Frame();
        Scene.Wait(3);
        // With GoldenStaff set to 1, the bar reads 0.7, to three decimals, after 3 seconds.
        Assert.Equal(0.7f, UI.alcoholBar.Progress, 3);
        Assert.True(UI.alcoholBar.foreground.enabled);

        PowerUp.UnattachPowerUps(PersonController.Instance.gameObject);
        Scene.Wait(0.25f);
        // A quarter second after unattaching, both bar images are hidden.
        Assert.False(UI.alcoholBar.foreground.enabled || UI.alcoholBar.background.enabled);

        GameController.IsSurvival = true;
        PersonController.Instance.Alcohol = 42;
        Frame();
        // In survival the bar shows Alcohol instead, so 42 reads as 0.42.
        Assert.Equal(0.42f, UI.alcoholBar.Progress, 3);
    }

    [Fact]
    public void PauseMenuShowsTheStats()
    {
        StatsController.Instance.Score = 900;
        StatsController.Instance.Distance = 56;
        StatsController.Instance.BottlesCount = 7;
        Press("pauseButton");
        // Stats set before pausing appear as text; the distance gets an " m" suffix and the
        // multiplier reads "1 x".
        Assert.True(Drawn("900") && Drawn("56 m") && Drawn("7") && Drawn("1 x"));
    }

    [Fact]
    public void NewGameAsksThenYesStartsANewRun()
    {
        Press("pauseButton");
        StatsController.Instance.Score = 900;
        Press("New Game");
        Assert.True(UI.ConfirmPop.active);
        // While the confirm popup is open, the pause menu's Resume button is not drawn.
        Assert.False(Drawn("Resume"));
        Press("Yes");
        Assert.Equal(UIController.UIType.InGame, UI.CurrentType);
        Assert.Equal(1, Time.timeScale);
        // Yes restarts the run: the game is back in-game, time is running and the score of 900 is
        // back to 0.
        Assert.Equal(0, StatsController.Instance.Score);
    }

    [Fact]
    public void MainMenuNoOnlyClosesThenYesLeaves()
    {
        Press("pauseButton");
        Press("Main Menu");
        Press("No");
        Assert.False(UI.ConfirmPop.active);
        // No only closes the popup; the pause menu and its Resume button come back.
        Assert.Equal(UIController.UIType.Pause, UI.CurrentType);
        Assert.True(Drawn("Resume"));
        Press("Main Menu");
        Press("Yes");
        Assert.Equal(UIController.UIType.None, UI.CurrentType);
    }

    [Fact]
    public void DeathScreenRequestsOneInterstitialUntilReset()
    {
        // Pressing Play again between the two death screens lets the second one request again, so
        // two requests are logged.
        Assert.Equal(2, InterstitialsOverTwoDeaths());
    }

    [Fact]
    public void DeathScreenRequestsNoInterstitialWhenFull()
    {
        Scene.Build();
        PlayerPrefs.SetInt("isFull", 1);
        // The pref is set between Build and the scene's first frame, so the new scene reads it
        // when it starts.
        Frame();
        Assert.Equal(0, InterstitialsOverTwoDeaths());
    }

    /// <summary>
    /// Counts "interstitial" in the console output across two death screens; the finally block
    /// restores Console.Out even when an assertion throws.
    /// </summary>
    int InterstitialsOverTwoDeaths()
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            UI.SetUiType(UIController.UIType.DeathScreen);
            Scene.Wait(1);
            Press("Play again");
            Assert.Equal(UIController.UIType.InGame, UI.CurrentType);
            UI.SetUiType(UIController.UIType.DeathScreen);
            Scene.Wait(1);
        }
        finally
        {
            Console.SetOut(console);
        }
        return Regex.Matches(log.ToString(), "interstitial").Count;
    }

    [Fact]
    public void DeathScreenGetLivesLeavesFromGameOver()
    {
        UI.SetUiType(UIController.UIType.DeathScreen);
        Frame();
        Assert.True(Drawn("You can do much better!") && Drawn("Multiplier:"));
        // Get lives leaves the game with Constants.isFromGameOver set.
        Press("Get lives");
        Assert.True(Constants.isFromGameOver);
        Assert.Equal(UIController.UIType.None, UI.CurrentType);
    }

    [Fact]
    public void MenuScreenDialogHoldsTapsUntilOk()
    {
        Press("pauseButton");
        UI.pausedMenu.GetComponent<MenuScreen>().ShowDialog("Title", "Message", MenuScreen.DialogInfo.DialogButtonsType.Ok);
        Frame();
        // With the dialog open, pressing Resume leaves the menu paused; after Ok, the same press
        // resumes.
        Press("Resume");
        Assert.Equal(UIController.UIType.Pause, UI.CurrentType);
        Press("Ok");
        Press("Resume");
        Assert.Equal(UIController.UIType.InGame, UI.CurrentType);
    }
}
