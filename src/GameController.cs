/*
 * Persistent singleton that maps the back keys, Backspace or Escape, to popup and menu actions,
 * opens a pause popup when Level1 loses focus, and destroys the children of a Trashcan transform
 * on request. Awake keeps the first instance across scene loads and destroys later duplicates. It
 * also creates the GameProgressTracker, ConnectionController and ViewModeCounter singletons when
 * none exist.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	private static GameController _instance;

    public static GameController instance
    {
        // When no instance has been registered yet, the getter finds a GameController in the scene
        // and marks it to survive scene loads.
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameController>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

	public	Transform	Trashcan;
    [SerializeField]
    GameObject pausePopup, quitPopup;
    [SerializeField]
    bool debug = true;
	
    GameObject pausePopupInstance, quitPopupInstance;
	public bool paused;
    public bool popupExists;

    void LateUpdate()
    {
        BackKeyHandling();
    }

    void BackKeyHandling()
    {
        if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape))
        {
            // Outside the start menu the checks run in order: an open pause popup is confirmed
            // with Yes, otherwise a missing quit popup is opened, otherwise an open quit popup is
            // dismissed with No.
            Debug.Log("BackKeyHandling");
            //back button is pressed. Handle popup visibility
            if (Application.loadedLevelName != GameInfo.instance.sceneName_StartMenu)
            {
                //in game
                if (pausePopupInstance != null)
                {
                    // An open pause popup takes precedence: back answers Yes on it, resuming the
                    // game, instead of touching the quit popup.
                    PopupController popup = pausePopupInstance.GetComponent<PopupController>();
                    Debug.Log(popup.ToString());
                    if (popup != null)
                    {
                        popup.ClickYes();
                    }
                }
                else if (quitPopup != null && quitPopupInstance == null)
                {
                    //open Popup;
                    Debug.Log("Popup: Quit");
                    // Once the instance is stored, later back presses take the ClickNo branch
                    // below until ResetQuitPopup clears it.
                    quitPopupInstance = Instantiate(quitPopup);
                }
                else if (quitPopupInstance != null)
                {
                    //close popup
                    Debug.Log("Popup: PerformEvent");
                    PopupController popup = quitPopupInstance.GetComponent<PopupController>();
                    Debug.Log(popup.ToString());
                    if (popup != null)
                    {
                        Debug.Log("Perform");
                        popup.ClickNo();
                    }
                }
            }
            else
            {
                //in main menu

                switch (StartMenuController.instance.GetMenuState())
                {
                    case MenuState.Main:
                        // On the main menu, back opens the quit popup when nothing is shown and
                        // otherwise closes whatever popup is open.
                        switch (StartMenuController.instance.menuPopupState)
                        {
                            case MenuPopupState.NoPopup:
                                StartMenuController.instance.ShowQuitPopup();
                                break;
                            default:
								StartMenuController.instance.PopupStateHandler(MenuPopupState.NoPopup);
                                break;
                        }
                        break;
                    // Settings and HowToPlay return to the main menu; any other state ignores the
                    // key.
                    case MenuState.Settings:
                    case MenuState.HowToPlay:
                        StartMenuController.instance.SetMenu_Main();
                        break;
                }
            }

        }
    }

    public void ResetQuitPopup()
    {
        quitPopupInstance = null;
    }

    void Awake()
	{
        
        //Singleton Protection
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            Destroy(gameObject);
        }

        if(GameProgressTracker.instance == null)
        {
            GameObject t = new GameObject("GameProgressTracker");
            t.AddComponent<GameProgressTracker>();
        }

		if(ConnectionController.instance == null)
		{
			GameObject t = new GameObject("ConnectionController");
			t.AddComponent<ConnectionController>();
		}

        if(ViewModeCounter.instance == null)
        {
            // Each helper above gets its own new GameObject, except ViewModeCounter, which is
            // added to this persistent object.
            gameObject.AddComponent<ViewModeCounter>();
        }
	}
	
	void OnApplicationFocus(bool focusStatus)
	{
        if (Application.loadedLevelName != GameInfo.instance.sceneName_Level1) return;

        // Only a loss of focus while unpaused sets paused and opens the popup; regaining focus
        // here never clears paused.
        if (!paused)
        {
            paused = !focusStatus;
            if (paused && pausePopup != null)
            {
                pausePopupInstance = Instantiate(pausePopup);
            }
        }
	}

    public void ClearTrashcan()
    {
        // Destroy takes effect at the end of the frame, so childCount stays constant during the
        // loop and each child is visited.
        for(int i=0;i<Trashcan.childCount; i++)
        {
            Destroy(Trashcan.GetChild(i).gameObject);
        }
    }
}
