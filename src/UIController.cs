/*
 * Runs the game's immediate-mode GUI. OnGUI draws the in-game HUD or the death screen according to
 * CurrentType, while the pause menu is drawn through the pause MenuScreen's OnNonScrollViewGUI
 * event, hooked up in Awake. SetUiType switches which menu GameObject is active, and Update
 * refreshes the alcohol bar from the person's power-up timer or alcohol level. The pause menu's
 * New Game and Main Menu choices pass through ConfirmPop, whose Yes and No callbacks reset the
 * game according to isNewGame. The death screen requests an interstitial ad once per hasShowAds
 * flag, unless the stored isFull value is 1 or more.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ChartboostSDK;

public class UIController : MonoBehaviour
{
    /// <summary>
    /// A horizontal bar made of two GUITextures; Progress is the filled fraction, 0 to 1, of width.
    /// </summary>
    [Serializable]
    public class ProgressBar
    {
        public Vector3 position;
        public float width;
        public GUITexture background;
        public GUITexture foreground;

        private float progress;

        public float Progress
        {
            get { return progress; }
            set
            {
                progress = value;
                background.transform.localScale = new Vector3(width, background.transform.localScale.y,
                    background.transform.localScale.z);

                foreground.transform.localPosition = new Vector3(position.x, position.y,
                    position.z + 1);

                // Shifts the foreground so its left edge stays on the background's left edge.
                // Width 0.4 and progress 0.5 give an offset of 0.1 − 0.2 = −0.1 and a scale of
                // 0.2, so the fill spans −0.2 to 0 around position.x.
                foreground.transform.localPosition = new Vector3(position.x + (width * progress / 2 - width / 2), position.y,
                    position.z + 1);

                foreground.transform.localScale = new Vector3(width * progress, foreground.transform.localScale.y,
                    foreground.transform.localScale.z);
            }
        }

        public void Show()
        {
            background.enabled = true;
            foreground.enabled = true;
        }

        public void Hide()
        {
            background.enabled = false;
            foreground.enabled = false;
        }
    }

    /// <summary>
    /// None has no menu object, so GetMenu returns null for it and showing or hiding it does
    /// nothing.
    /// </summary>
    public enum UIType
    {
        InGame = 0,
        Pause = 1,
        DeathScreen = 2,
        None = 10,
    }

    /// <summary>
    /// Confirmation popup for leaving the pause menu. isConfirmPopShown stops pause-menu drawing
    /// while it is up, and isNewGame records which button opened it.
    /// </summary>
    public GameObject ConfirmPop;
    bool isConfirmPopShown=false;
    bool isNewGame=false;
    public GUISkin inGameSkin;
    public GUISkin menuSkin;

    public Texture2D cameraButton;
    public Rect cameraButtonRect;

    public Texture2D pauseButton;
    public Rect pauseButtonRect;

    public Texture2D goldenStaffIcon;
    public Texture2D wormholeIcon;
    public Texture2D wineBoosterIcon;
    public Texture2D tigerClawIcon;
    public Texture2D bottleIcon;

    public Rect powerUpIconRect;
    public Rect bottleIconRect;

    public ProgressBar alcoholBar;

    public Transform inGameMenu;
    public Transform pausedMenu;
    public Transform deathScreenMenu;
    public static UIController Instance;

    /// <summary>
    /// Loaded from PlayerPrefs in Start; interstitials are requested only while it is below 1.
    /// </summary>
    int isFull = 0;

    public bool hasShowAds;

    private static bool isInitialized = false;

	/// <summary>
	/// Registers the pause-menu drawing and then hides all three menus, so no menu is visible at
	/// start.
	/// </summary>
	void Awake()
    {     
		CallFBInit();

        Instance = this;
        pausedMenu.GetComponent<MenuScreen>().OnNonScrollViewGUI += DrawPauseMenu;
        HideMenu(UIType.InGame);
        HideMenu(UIType.Pause);
        HideMenu(UIType.DeathScreen);
    }

     void Start()
    {
         alcoholBar.Progress = 0;
		isFull=PlayerPrefs.GetInt("isFull",0);
    }

   

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// Defaults to InGame (value 0), so the first SetUiType call hides the in-game menu before
    /// showing the requested one.
    /// </summary>
    public UIType CurrentType { get; private set; }

    private Transform GetMenu(UIType type)
    {
        switch (type)
        {
            case UIType.InGame:
                return inGameMenu;
            case UIType.Pause:
                return pausedMenu;
            case UIType.DeathScreen:
                return deathScreenMenu;
        }

        return null;
    }

    private void SetMenuVisibility(UIType type, bool visible)
    {
        Transform menuTransform = GetMenu(type);
        GameObject menu = menuTransform != null ? menuTransform.gameObject : null;
        if (menu != null)
        {
            menu.SetActiveRecursively(visible);
        }
    }

    private void HideMenu(UIType type)
    {
        SetMenuVisibility(type, false);
    }

    private void ShowMenu(UIType type)
    {
        SetMenuVisibility(type, true);
    }

    /// <summary>
    /// Hides the previous menu first, so when type equals CurrentType the same menu is hidden and
    /// then shown again.
    /// </summary>
    public void SetUiType(UIType type)
    {
        HideMenu(CurrentType);
        ShowMenu(type);
        CurrentType = type;
    }

    void Update()
    {
        UpdateAlcoholBar();
    }

    void ShowAds()
    {
		// hasShowAds is set even when the ad is skipped, so OnGUI calls this only once until
		// something clears the flag.
		if(isFull<1)
		{
        	Chartboost.showInterstitial(CBLocation.Default);
		}
        hasShowAds = true;
    }

    void UpdateAlcoholBar()
    {
        // Outside survival mode the bar shows the remaining power-up time: 3 s into a 10 s
        // power-up, Progress 0.3 gives 0.7. Only the single PowerUp component returned by
        // GetComponent on the person is read.
        if (GameController.IsSurvival == false)
        {
            PowerUp powerUp = PersonController.Instance.GetComponent<PowerUp>();
            if (powerUp != null)
            {
                alcoholBar.Show();
                alcoholBar.Progress = 1 - powerUp.Progress;
            }
            else
            {
                alcoholBar.Hide();
            }
        }
        else
        {
            // In survival mode the bar shows Alcohol as a fraction of 100, so 45 gives 0.45. Show
            // and Hide are not called on this path, so visibility stays as last set.
            alcoholBar.Progress = PersonController.Instance.Alcohol / 100f;
        }
    }

 

    void OnGUI()
    {
        switch (CurrentType)
        {
            case UIType.InGame:
                DrawInGameMenu();
                break;
            // Pause draws nothing here; the pause MenuScreen calls DrawPauseMenu through its
            // event.
            case UIType.Pause:
                break;

            case UIType.DeathScreen:
                // The ad request runs before the first death-screen draw.
                if (!hasShowAds)
                {
                    ShowAds();
                }
                DrawDeathScreenMenu();
                break;
        }
    }

    public Rect pauseMenuRightTextRect;
    public Rect pauseMenuLeftTextRect;
    public float pauseMenuTextPadding;

    public Rect deathScreenTextRect;

    public Font deathScreenTextFont;
    public Font Rightfont;

    public Rect deathScreenScoreRect;
    public Font deathScreenScoreFont;
    public Rect deathScreenRightTextRect;
    public Rect deathScreenLeftTextRect;
    public float deathScreenTextPadding;
    public float buttonsPaddingY;
    public Vector2 buttonsSize;
    public Vector2 pauseButtonsPos;

    public Rect deathScreenTwitterRect;
    public Rect deathScreenFacebookRect;

    private void DrawDeathScreenMenu()
    {
        GUI.skin = menuSkin;
        // The button column starts 15 units below pauseButtonsPos and moves down by
        // buttonsPaddingY for each button.
        float y = 15;

        GUI.backgroundColor = Color.white;

	if ( AudioController.ButtonSound( Tools.ScaledRect( pauseButtonsPos.x, pauseButtonsPos.y + y, buttonsSize.x, buttonsSize.y, true ), "Get lives" ) )
        {

          	// Get lives marks the reset as coming from game over. Main Menu below also resets with
          	// 0 but without the flag, and Play again resets with 1.
          	Constants.isFromGameOver=true;
            GameController.Instance.Reset( 0 );
        }
        y += buttonsPaddingY;

		if ( AudioController.ButtonSound( Tools.ScaledRect( pauseButtonsPos.x, pauseButtonsPos.y + y, buttonsSize.x, buttonsSize.y, true ),"Play again" ) )
		{
                   
            GameController.Instance.Reset( 1 );
		}

        y += buttonsPaddingY;

        GUI.backgroundColor = Color.white;

        if (AudioController.ButtonSound(Tools.ScaledRect(pauseButtonsPos.x, pauseButtonsPos.y + y, buttonsSize.x, buttonsSize.y, true), "Main Menu"))
        {
            GameController.Instance.Reset( 0 );
        }

        GUIStyle textStyle = new GUIStyle();
        textStyle.font = deathScreenTextFont;
        textStyle.alignment = TextAnchor.MiddleCenter;
        textStyle.normal.textColor = Color.green;
        GUI.Label(Tools.ScaleRect(deathScreenTextRect, true), "You can do much better!", textStyle);

        GUIStyle centerStyle = new GUIStyle();
        centerStyle.font = deathScreenScoreFont;
        centerStyle.alignment = TextAnchor.MiddleCenter;
        centerStyle.normal.textColor = Color.green;
        // N0 prints the score with group separators and no decimals, e.g. 12345 as 12,345 in an
        // English culture.
        GUI.Label(Tools.ScaleRect(deathScreenScoreRect, true), string.Format("{0:N0}", StatsController.Instance.Score), centerStyle);

        GUIStyle textLeftTextStyle = new GUIStyle();
        textLeftTextStyle.font = menuSkin.font;
        textLeftTextStyle.alignment = TextAnchor.MiddleRight;
        textLeftTextStyle.normal.textColor = Color.white;

        GUIStyle textRightStyle = new GUIStyle();
        textRightStyle.font = Rightfont;
        textRightStyle.alignment = TextAnchor.MiddleLeft;
        textRightStyle.normal.textColor = Color.cyan;

        // The stat rows restart at offset 0, independent of the button column. Right-aligned white
        // labels sit against left-aligned cyan values.
        y = 0;
        GUI.Label(Tools.ScaledRect(deathScreenLeftTextRect.x, deathScreenLeftTextRect.y + y, deathScreenLeftTextRect.width, deathScreenLeftTextRect.height, true), string.Format("{0}", "Distance:"), textLeftTextStyle);
        GUI.Label(Tools.ScaledRect(deathScreenRightTextRect.x, deathScreenRightTextRect.y + y, deathScreenRightTextRect.width, deathScreenRightTextRect.height, true), string.Format("{0} m", StatsController.Instance.Distance), textRightStyle);

        y += deathScreenTextPadding;
        GUI.Label(Tools.ScaledRect(deathScreenLeftTextRect.x, deathScreenLeftTextRect.y + y, deathScreenLeftTextRect.width, deathScreenLeftTextRect.height, true), string.Format("{0}", "Gems:"), textLeftTextStyle);
        GUI.Label(Tools.ScaledRect(deathScreenRightTextRect.x, deathScreenRightTextRect.y + y, deathScreenRightTextRect.width, deathScreenRightTextRect.height, true), string.Format("{0}", StatsController.Instance.BottlesCount), textRightStyle);

        y += deathScreenTextPadding;
        GUI.Label(Tools.ScaledRect(deathScreenLeftTextRect.x, deathScreenLeftTextRect.y + y, deathScreenLeftTextRect.width, deathScreenLeftTextRect.height, true), string.Format("{0}", "Multiplier:"), textLeftTextStyle);
        GUI.Label(Tools.ScaledRect(deathScreenRightTextRect.x, deathScreenRightTextRect.y + y, deathScreenRightTextRect.width, deathScreenRightTextRect.height, true), string.Format("{0} x", StatsController.Instance.Multiplier), textRightStyle);

        GUI.skin = inGameSkin;

        // The tip goes one padding below the Multiplier row, starting at x 0.
        y += deathScreenTextPadding;

        GUIStyle tipStyle = new GUIStyle();
        tipStyle.font = menuSkin.font;
        tipStyle.alignment = TextAnchor.LowerCenter;
        tipStyle.normal.textColor = Color.yellow;
        GUI.Label(Tools.ScaledRect(0, deathScreenLeftTextRect.y + y, deathScreenLeftTextRect.width, deathScreenLeftTextRect.height, true), "Tip: Get Vehicles & Lives to avoid game over too soon!", tipStyle);
    }

    private void DrawSocialButtons()
    {
    }

   /// <summary>
   /// With handleTap false everything is still drawn, but clicks are ignored and pressed text stays
   /// white. With true the buttons act and pressed text turns dark red.
   /// </summary>
   void DrawPauseMenu( bool handleTap )
    {
        // Nothing is drawn while the confirmation popup is up.
        if(isConfirmPopShown)
            return;
        GUI.skin = menuSkin;
		GUIStyle buttonStyle = new GUIStyle( GUI.skin.button );
		buttonStyle.active.textColor = handleTap ? new Color( 0.2f, 0, 0 ) : Color.white;
        float y = 0;
		if ( AudioController.ButtonSound( Tools.ScaledRect( pauseButtonsPos.x, pauseButtonsPos.y + y, buttonsSize.x, buttonsSize.y, true ), "Resume" , buttonStyle ) )
		{
			if(handleTap)
			{
				GameController.Resume();
			}
		}
        y += buttonsPaddingY;
		if (AudioController.ButtonSound(Tools.ScaledRect(pauseButtonsPos.x, pauseButtonsPos.y + y, buttonsSize.x, buttonsSize.y, true), "New Game", buttonStyle))
		{
			
			// New Game and Main Menu do not reset directly. They open ConfirmPop and record the
			// choice in isNewGame for OnYesClicked.
			if(handleTap){
				isConfirmPopShown=true;
				ConfirmPop.SetActive(true);
				isNewGame=true;
			}		
		}
        
		y += buttonsPaddingY;
		if (AudioController.ButtonSound(Tools.ScaledRect(pauseButtonsPos.x, pauseButtonsPos.y + y, buttonsSize.x, buttonsSize.y, true), "Main Menu", buttonStyle))
		{


			if(handleTap){
				isConfirmPopShown=true;
				ConfirmPop.SetActive(true);
				isNewGame=false;
			}		
		}

        GUIStyle textLeftTextStyle = new GUIStyle
        {
            font = menuSkin.font,
            alignment = TextAnchor.MiddleRight,
            normal = { textColor = Color.white }
        };
        // The right-column font is loaded from Resources on every draw.
        GUIStyle textRightStyle = new GUIStyle
        {
            font = Resources.Load("Mido-score") as Font,
            alignment = TextAnchor.MiddleLeft,
            normal = { textColor = Color.cyan }
        };

        // The stat rows use the pause text rects and step down by pauseMenuTextPadding.
        y = 0;
        GUI.Label(Tools.ScaledRect(pauseMenuLeftTextRect.x, pauseMenuLeftTextRect.y + y, pauseMenuLeftTextRect.width, pauseMenuLeftTextRect.height, true), string.Format("{0}", "Score:"), textLeftTextStyle);
        GUI.Label(Tools.ScaledRect(pauseMenuRightTextRect.x, pauseMenuRightTextRect.y + y, pauseMenuRightTextRect.width, pauseMenuRightTextRect.height, true), string.Format("{0:N0}", StatsController.Instance.Score), textRightStyle);

        y += pauseMenuTextPadding;
        GUI.Label(Tools.ScaledRect(pauseMenuLeftTextRect.x, pauseMenuLeftTextRect.y + y, pauseMenuLeftTextRect.width, pauseMenuLeftTextRect.height, true), string.Format("{0}", "Distance:"), textLeftTextStyle);
		GUI.Label(Tools.ScaledRect(pauseMenuRightTextRect.x, pauseMenuRightTextRect.y + y, pauseMenuRightTextRect.width, pauseMenuRightTextRect.height, true), string.Format("{0} m", StatsController.Instance.Distance), textRightStyle);

        y += pauseMenuTextPadding;
        GUI.Label(Tools.ScaledRect(pauseMenuLeftTextRect.x, pauseMenuLeftTextRect.y + y, pauseMenuLeftTextRect.width, pauseMenuLeftTextRect.height, true), string.Format("{0}", "Gems:"), textLeftTextStyle);
		GUI.Label(Tools.ScaledRect(pauseMenuRightTextRect.x, pauseMenuRightTextRect.y + y, pauseMenuRightTextRect.width, pauseMenuRightTextRect.height, true), string.Format("{0}", StatsController.Instance.BottlesCount), textRightStyle);

        y += pauseMenuTextPadding;
        GUI.Label(Tools.ScaledRect(pauseMenuLeftTextRect.x, pauseMenuLeftTextRect.y + y, pauseMenuLeftTextRect.width, pauseMenuLeftTextRect.height, true), string.Format("{0}", "Multiplier:"), textLeftTextStyle);
		GUI.Label(Tools.ScaledRect(pauseMenuRightTextRect.x, pauseMenuRightTextRect.y + y, pauseMenuRightTextRect.width, pauseMenuRightTextRect.height, true), string.Format("{0} x", StatsController.Instance.Multiplier), textRightStyle);
    }

    void DrawInGameMenu()
    {
        GUI.skin = inGameSkin;
        if (AudioController.ButtonSound(Tools.ScaleRect(cameraButtonRect, true), cameraButton))
        {
            // Toggles between back and front view; any other view becomes BackView.
            PersonController.PersonView = (PersonController.PersonView == PersonController.ViewType.BackView)
                ? PersonController.ViewType.FrontView :
                PersonController.ViewType.BackView;
        }
        if (AudioController.ButtonSound(Tools.ScaleRect(pauseButtonRect, new Tools.BoolVector2 { y = true }), pauseButton))
        {
            GameController.Pause();
        }

        if (GameController.IsSurvival==false)
        {
            // Icon for the person's attached power-up. ButtonSound's result is ignored, so it is
            // display-only, and None draws no icon.
            PowerUp pw = PersonController.Instance.GetComponent<PowerUp>();
            if (pw != null)
            {
                switch (pw.powerUpType)
                {
                    case PowerUp.PowerUpType.GoldenStaff:
                        AudioController.ButtonSound(Tools.ScaledRect(powerUpIconRect.x, powerUpIconRect.y, powerUpIconRect.width, powerUpIconRect.height), goldenStaffIcon);
                        break;
                    case PowerUp.PowerUpType.WormHole:
                        AudioController.ButtonSound(Tools.ScaledRect(powerUpIconRect.x, powerUpIconRect.y, powerUpIconRect.width, powerUpIconRect.height), wormholeIcon);
                        break;
                    case PowerUp.PowerUpType.WineBooster:
                        AudioController.ButtonSound(Tools.ScaledRect(powerUpIconRect.x, powerUpIconRect.y, powerUpIconRect.width, powerUpIconRect.height), wineBoosterIcon);
                        break;
                    case PowerUp.PowerUpType.TigerClaw:
                        AudioController.ButtonSound(Tools.ScaledRect(powerUpIconRect.x, powerUpIconRect.y, powerUpIconRect.width, powerUpIconRect.height), tigerClawIcon);
                        break;
                }
            }
        }
    }

  

    private void FacebookShareOnClicked()
    {
    }

    private void TwitterShareOnClicked()
    {
    }

    static void OnFacebookLogin()
    {
    	FacebookShowPostMessageDialog();
    }

    public static void FacebookShowPostMessageDialog()
    {
    }

    private void OnFacebookMessageSent()
    {
        // Reports success in a dialog on the death-screen MenuScreen with a single Ok button.
        deathScreenMenu.GetComponent<MenuScreen>().ShowDialog(
            "Sent successfully",
            "Your message was sent successfully.",
            MenuScreen.DialogInfo.DialogButtonsType.Ok);
    }

    static void OnTwitterLogin()
    {
        TwitterComposeTweet();
    }

    public static void TwitterComposeTweet()
    {
    }

    private void CallFBInit()
	{
			
	}

    private void OnInitComplete()
    {
    }

    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game showing? " + isGameShown);
    }

    private void CallFBLogin()
	{
	}

	private void CallFBLogout()
	{
	}

	IEnumerator TakeScreenshot()
	{
	    yield return new WaitForEndOfFrame();
	}
	
	private void TwitterReponse(string str)
	{

		if(str == "Follow successfull"){

		}else{

		}
	}

	public string PayProduct = string.Empty;
	private string lastResponse = string.Empty;
	private bool isInit = false;

    /// <summary>
    /// Closes the popup and clears isConfirmPopShown so DrawPauseMenu draws again; the game stays
    /// paused.
    /// </summary>
    public void OnNoClicked()
    {
    	ConfirmPop.SetActive(false);
	    isConfirmPopShown=false;
    }

    /// <summary>
    /// Yes resets with 1 for New Game and 0 for Main Menu, matching the death screen's Play again
    /// and Main Menu buttons.
    /// </summary>
    public void OnYesClicked()
    {
		ConfirmPop.SetActive(false);
		isConfirmPopShown=false;
		if(isNewGame)
		{
			
	        GameController.Instance.Reset(1);
		}
		else
		{
			
			GameController.Instance.Reset(0);
		}


    }
}
