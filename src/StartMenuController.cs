/*
 * Drives the start menu: a camera that turns between three menu panels, a set of mutually
 * exclusive popups, and the sequence that starts a new game or loads a saved one. FixedUpdate
 * derives a target angle from menuState, and Update steers the camera toward it and turns left and
 * right swipes from TouchInputController into menuState changes. allowSwipe is the shared switch:
 * popups and pressed buttons clear it, and Update copies it into TouchInputController each frame.
 * Continue or New Game records loadSavegame and opens the view-mode popup. Once
 * SettingsMenuController reports a choice, ViewModeChosen either loads the save or runs the timed
 * intro coroutine that loads the first level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using hginternal;
using galrerel;

public class StartMenuController : MonoBehaviour
{

    #region Singleton
    public static StartMenuController instance;
    #endregion

    #region Menu_variables


    /// <summary>
    /// Which panel faces the camera; FixedUpdate maps Main to 0, Settings to 90 and HowToPlay to
    /// -90 degrees of yaw.
    /// </summary>
    [SerializeField]
    MenuState menuState = MenuState.Main;
    public MenuPopupState menuPopupState = MenuPopupState.NoPopup;


    [SerializeField] Button buttonLoadGame;

    /// <summary>
    /// Turn speed in degrees per second; with the default 5, going from Main (0) to Settings (90)
    /// takes 90 / 5 = 18 seconds.
    /// </summary>
    [SerializeField] float camRotationSpeed = 5f;
    [SerializeField] bool allowSwipe = true;

    [SerializeField] GameObject newGamePopup;
    [SerializeField] GameObject VRModePopup;
    [SerializeField] GameObject quitPopup;
    [SerializeField] GameObject analyticsPopup;

    /// <summary>
    /// Set by ContinueButton and cleared by StartNewGame; ViewModeChosen reads it to pick LoadGame
    /// or NewGame.
    /// </summary>
    bool loadSavegame;

    [SerializeField] Animator camAnimator;
    [SerializeField] GameObject UIEventSystem;

    [SerializeField] GameObject title;
    [SerializeField] GameObject mainMenu;
    [SerializeField] GameObject settingsMenu;
    [SerializeField] GameObject infoMenu;

    Transform myCamera;
    float camTargetRotationAngle;
    float camRotationAngle;
    bool popupExists = false;
    public  bool exitPopup = false;

    [SerializeField] GameObject vrCamera;

    #endregion
    #region Unity_Methods

    public Camera mainCam;

    EyeController ec;

	/// <summary>
	/// Overwrites instance unconditionally, so the most recently woken controller is the one other
	/// scripts reach. myCamera is whichever Camera FindObjectOfType returns first.
	/// </summary>
	void Awake () {
        instance = this;
        myCamera = FindObjectOfType<Camera>().transform;
        OnLevelWasLoaded();
	}

	void Start () {

        // OnLevelWasLoaded is run again here after Awake, re-finding the EyeController and marking
        // its eyes open.
        OnLevelWasLoaded();

        AudioListenerHandler.instance.UnmuteListener();

		// Analytics starts only once the user has answered the question; a yes also calls Init
		// directly in AnalyticsFeedbackYes.
		if(SettingsController.instance.userWasAskedForAnalytics)
			AnalyticsController.Init();

        //if user didn't make choice yet or denied and every 4th start
        if(!SettingsController.instance.userWasAskedForAnalytics || (!SettingsController.instance.userAllowsAnalytics && SettingsController.instance.gameStarts % 4 == 0))

        {
            // Asked when never answered, or after a refusal whenever gameStarts is a multiple of
            // 4. For example, a user who declined with gameStarts at 4 is asked on this start, and
            // the count then becomes 5.
            PopupStateHandler(MenuPopupState.Analytics);
            allowSwipe = false;
        }
        //increment gamestarts (to know when it is time to ask for analytics opt out again)
        if(!SettingsController.instance.userAllowsAnalytics)
        {
            // Counted only while analytics is off and saved right away, so the every-fourth-start
            // schedule survives restarts.
            SettingsController.instance.gameStarts = SettingsController.instance.gameStarts + 1;
            SaveLoadXML.SaveSettings();
        }
	}

	void OnLevelWasLoaded()
	{
		ec = FindObjectOfType<EyeController>();
		if (ec != null) ec.eyesClosed = false;
	}

	/// <summary>
	/// Only sets the target angle; the rotation itself is stepped in Update.
	/// </summary>
	void FixedUpdate() {
        switch (menuState) {
            case MenuState.Main:
                camTargetRotationAngle = 0; break;
            case MenuState.Settings:
                camTargetRotationAngle = 90; break;
            case MenuState.HowToPlay:
                camTargetRotationAngle = -90; break;
        }
    }

	void Update () {

        // Rechecked every frame so the Load button follows the save file, for example after
        // NewGame deletes it.
        if (buttonLoadGame != null)
            buttonLoadGame.interactable = SaveLoadXML.SavefileExists();

        //rotate to target angle
        Vector3 CamEuler = Vector3.up * camRotationAngle;
        // Steps at most camRotationSpeed * deltaTime toward the target and snaps once closer than
        // one step, so the angle never overshoots. The Euler vector is built before this step, so
        // the applied rotation is the previous frame's angle.
        if (Mathf.Abs(camTargetRotationAngle - camRotationAngle) > camRotationSpeed * Time.deltaTime)
            camRotationAngle += Mathf.Sign(camTargetRotationAngle - camRotationAngle) * camRotationSpeed * Time.deltaTime;
        else camRotationAngle = camTargetRotationAngle;
        myCamera.rotation = Quaternion.Euler(CamEuler);

        // Swipe left moves Main to Settings and HowToPlay back to Main; swipe right moves Settings
        // back to Main and Main to HowToPlay, so the three panels sit in a row. Up, down and no
        // swipe change nothing.
        switch (TouchInputController.instance.RecognizeSwipe()) {
            case TouchInputController.SwipeDirection.LEFT:
                if (menuState == MenuState.Main)
                    menuState = MenuState.Settings;
                else if (menuState == MenuState.HowToPlay)
                    menuState = MenuState.Main;
                break;
            case TouchInputController.SwipeDirection.RIGHT:
                if (menuState == MenuState.Settings) {
                    menuState = MenuState.Main;
                }
                else if (menuState == MenuState.Main) {
                    menuState = MenuState.HowToPlay;
                }
                break;
        }


        // Runs after RecognizeSwipe, so a change to allowSwipe takes effect on the next frame's
        // swipe check. It also re-enables swiping that ButtonPressed cleared directly in
        // TouchInputController.
        if (!allowSwipe) {
            TouchInputController.instance.allowSwipe = false;
            //stop touch inputs
        }
        else if (!TouchInputController.instance.allowSwipe) {
            TouchInputController.instance.allowSwipe = true;
        }
	}
    #endregion

    

    

    #region Button_Events

    /// <summary>
    /// Shows at most one popup: every case sets showPopup on all four animators, true only for the
    /// chosen one. Any popup disables swiping and NoPopup enables it. The state is stored for
    /// ButtonUp to check.
    /// </summary>
    public void PopupStateHandler(MenuPopupState _newState)
    {
        switch (_newState)
        {
            case MenuPopupState.NoPopup:
                newGamePopup.GetComponent<Animator>().SetBool("showPopup", false);
                VRModePopup.GetComponent<Animator>().SetBool("showPopup", false);
                quitPopup.GetComponent<Animator>().SetBool("showPopup", false);
                analyticsPopup.GetComponent<Animator>().SetBool("showPopup", false);
                allowSwipe = true;
                break;
            case MenuPopupState.Analytics:
                newGamePopup.GetComponent<Animator>().SetBool("showPopup", false);
                VRModePopup.GetComponent<Animator>().SetBool("showPopup", false);
                quitPopup.GetComponent<Animator>().SetBool("showPopup", false);
                analyticsPopup.GetComponent<Animator>().SetBool("showPopup", true);
                allowSwipe = false;
                break;
            case MenuPopupState.NewGame:
                newGamePopup.GetComponent<Animator>().SetBool("showPopup", true);
                VRModePopup.GetComponent<Animator>().SetBool("showPopup", false);
                quitPopup.GetComponent<Animator>().SetBool("showPopup", false);
                analyticsPopup.GetComponent<Animator>().SetBool("showPopup", false);
                allowSwipe = false;
                break;
            case MenuPopupState.VR:
                newGamePopup.GetComponent<Animator>().SetBool("showPopup", false);
                VRModePopup.GetComponent<Animator>().SetBool("showPopup", true);
                quitPopup.GetComponent<Animator>().SetBool("showPopup", false);
                analyticsPopup.GetComponent<Animator>().SetBool("showPopup", false);
                allowSwipe = false;
                break;
            case MenuPopupState.Quit:
                newGamePopup.GetComponent<Animator>().SetBool("showPopup", false);
                VRModePopup.GetComponent<Animator>().SetBool("showPopup", false);
                quitPopup.GetComponent<Animator>().SetBool("showPopup", true);
                analyticsPopup.GetComponent<Animator>().SetBool("showPopup", false);
                allowSwipe = false;
                break;
        }
        menuPopupState = _newState;
    }


    public void SetMenu(MenuState _menuState)
    {
        menuState = _menuState;
    }
    public void SetMenu_Main()
    {
        menuState = MenuState.Main;
    }
    public void SetMenu_Settings() {
        menuState = MenuState.Settings;
    }
    public void SetMenu_HowToPlay() {
        menuState = MenuState.HowToPlay;
    }

    /// <summary>
    /// Closes the eyes first if an EyeController was found, then flags the SaveLoadHandler to load
    /// the level before calling its LoadGame. Without a handler in the scene, nothing is loaded.
    /// </summary>
    public void LoadGame()
    {

		if (ec != null) {
			Debug.Log("Close Eyes");
			ec.CloseEyes();
		}
		var saveLoadHandler = FindObjectOfType<SaveLoadHandler>();
		if (saveLoadHandler != null) {
            saveLoadHandler.loadLevel = true;

			saveLoadHandler.LoadGame();
		}
    }

    /// <summary>
    /// Shows the overwrite warning only when a save exists; without one it goes straight to the
    /// view-mode popup. Clearing loadSavegame makes the later ViewModeChosen start a new game.
    /// </summary>
    public void StartNewGame()
    {
        loadSavegame = false;
        if (SaveLoadXML.SavefileExists() == false)
        {
            //no savegame exists -> no need to warn about saving
            ShowVRPopup();
        }
        else
        {
            //show warning, that savegame will be overwritten
            if (newGamePopup != null)
            {
                PopupStateHandler(MenuPopupState.NewGame);
                allowSwipe = false;
            }
        }
    }
    public void CloseNewGamePopup()
    {
        if (newGamePopup != null)
        {
            PopupStateHandler(MenuPopupState.NoPopup);
            allowSwipe = true;
        }
    }


    /// <summary>
    /// Logs a continue event and opens the view-mode popup; the save is loaded only after a mode is
    /// picked.
    /// </summary>
    public void ContinueButton()
    {
        loadSavegame = true;
        AnalyticsController.AddAnalyticsDataToQueue(ProgressType.INFO, AnalyticsController.CATEGORY_MISC, AnalyticsController.ACTION_CONTINUE);
        ShowVRPopup();
    }

    /// <summary>
    /// Called by SettingsMenuController after the VR or 360 choice is stored, so both paths run
    /// with the view mode already set.
    /// </summary>
    public void ViewModeChosen()
    {
        if (loadSavegame)
            LoadGame();
        else
            NewGame();
    }


    /// <summary>
    /// A scene without this popup simply shows nothing here, and the view-mode choice is never
    /// reached.
    /// </summary>
    public void ShowVRPopup()
    {
        if (VRModePopup != null)
        {
            PopupStateHandler(MenuPopupState.VR);
            allowSwipe = false;
        }
    }
    public void HideVRPopup()
    {
        if (VRModePopup != null)
        {
            PopupStateHandler(MenuPopupState.NoPopup);
            allowSwipe = true;
        }
    }


    /// <summary>
    /// exitPopup is public and stays true until QuitPopupNo clears it.
    /// </summary>
    public void ShowQuitPopup()
    {
        PopupStateHandler(MenuPopupState.Quit);
        exitPopup = true;
        allowSwipe = false;
    }
    public void QuitPopupYes()
    {
        Application.Quit();
    }
    public void QuitPopupNo()
    {
        PopupStateHandler(MenuPopupState.NoPopup);
        exitPopup = false;
        allowSwipe = true;
    }


    public void ShowInfo()
    {
        Debug.Log("Info");
		DialogManager.Instance.RequestDialog (DialogManager.RequestType.DIALOG_REQUEST_TYPE_FORCED, "Info");
    }


    /// <summary>
    /// The save file is deleted before the intro starts, so a new game begins without the old save.
    /// The VR popup is hidden through its animator directly, leaving menuPopupState unchanged.
    /// </summary>
    public void NewGame()
    {
        //deactivate to prevent focus events during fadeout of main menue
        UIEventSystem.SetActive(false);
        SaveLoadXML.DeleteSavefile();
        VRModePopup.GetComponent<Animator>().SetBool("showPopup", false);
        AnalyticsController.AddAnalyticsDataToQueue(ProgressType.INFO, AnalyticsController.CATEGORY_MISC, AnalyticsController.ACTION_NEWGAME);
        StartCoroutine(LoadIntroScene());

    }

    /// <summary>
    /// Without VR, the menus hide, the camera animation starts 1 s later, the eyes close 16 s after
    /// that, and 1 s later the level load begins. The scene may activate 3 s after that, about 21 s
    /// in all. VR mode first spends 0.5 + 0.7 + 4.0 = 5.2 s closing the eyes, playing the headset
    /// animation, mounting the VR camera under the animated camera and moving the EyeController
    /// under the cardboard head.
    /// </summary>
    IEnumerator LoadIntroScene()
    {
        if (SettingsController.instance.GetVRMode() == true)
        {
            yield return new WaitForSeconds(0.5f);

            ec.CloseEyes();
            yield return new WaitForSeconds(0.7f);

            ec.ShowVRAnimation(true);
            Frameanimation.instance.Play();
            
            yield return new WaitForSeconds(4.0f);

            if (vrCamera != null)
            {
                GameObject vrCam = Instantiate(vrCamera);
                vrCam.transform.parent = camAnimator.transform;
                vrCam.transform.localPosition = Vector3.zero;
                // The animated camera is turned off so only the instantiated VR camera renders,
                // while the animator still moves both.
                camAnimator.GetComponent<Camera>().enabled = false;
            }

			ec.transform.parent = IntroCardboardHelper.instance.cardboardHead;

			ec.OpenEyes();
            ec.ShowVRAnimation(false);
        }

        title.SetActive(false);
        mainMenu.SetActive(false);
        settingsMenu.SetActive(false);
        infoMenu.SetActive(false);

        yield return new WaitForSeconds(1.0f);

        camAnimator.enabled = true; //wall moves down

        yield return new WaitForSeconds(16f);

        if (ec != null)
        {
            ec.CloseEyes();
        }

        yield return new WaitForSeconds(1.0f);

        Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");

        async = Application.LoadLevelAsync(GameInfo.instance.sceneName_Level1);

        // The scene keeps loading in the background but doesn't switch until activation is
        // allowed, after the loading screen has shown for 3 seconds.
        async.allowSceneActivation = false;

		Debug.Log ("LoadIntroScene showLoading");

        // VR mode hides the ready-device prompt; the 360 mode shows it and clears vrLoading.
        if (SettingsController.instance.GetVRMode() == true)
		{
			ec.showReadyDevice = false;
		}
        else
		{
			ec.showReadyDevice = true;
			ec.vrLoading = false;
		}

		ec.ShowLoading(true);

        yield return new WaitForSeconds(3.0f);

        async.allowSceneActivation = true;

        yield return async;

	}

    private AsyncOperation async;

    #endregion

    /// <summary>
    /// Saves both the consent and the fact that the user was asked, so Start won't ask again; only
    /// a yes initializes analytics.
    /// </summary>
    public void AnalyticsFeedbackYes()
    {
        SettingsController.instance.userAllowsAnalytics = true;
		SettingsController.instance.userWasAskedForAnalytics = true;
		AnalyticsController.Init();
		SaveLoadXML.SaveSettings();
		PopupStateHandler(MenuPopupState.NoPopup);
		allowSwipe = true;
    }

	/// <summary>
	/// Recording the refusal keeps gameStarts counting in Start, which brings the popup back every
	/// fourth start.
	/// </summary>
	public void AnalyticsFeedbackNo()
	{
		SettingsController.instance.userAllowsAnalytics = false;
		SettingsController.instance.userWasAskedForAnalytics = true;
		SaveLoadXML.SaveSettings();
		PopupStateHandler(MenuPopupState.NoPopup);
		allowSwipe = true;
    }

	public void OpenPrivacy()
	{
		Application.OpenURL("http://studio.example/privacy/");
	}

    #region Button_Down_and_Up

    /// <summary>
    /// Clears swiping both here and in TouchInputController so a press on a button can't be read as
    /// a swipe this frame.
    /// </summary>
    public void ButtonDown()
    {
        allowSwipe = false;
        TouchInputController.instance.ButtonPressed();
    }
    public void ButtonUp()
    {
        // Swiping returns on release only when no popup is open, since any popup must keep the
        // menu from turning.
        allowSwipe = menuPopupState == MenuPopupState.NoPopup;
        TouchInputController.instance.ButtonRelease();
    }
    #endregion

    #region Setter_and_Getter
    public MenuState GetMenuState()
    {
        return menuState;
    }
    public void SetMenuState(MenuState _newState)
    {
        menuState = _newState;
    }
    #endregion
}
