/*
 * Simulates eyelids as two transforms that Update moves apart or together, easing lidDistance
 * toward the open or closed distance. Start mutes audio and runs OpenEyesCoroutine: it snaps to
 * black, shows loading outside the start menu and waits 12 seconds after a loaded game or 0.5
 * otherwise. It then initialises the camera, opens the eyes, restores gaze, plays any intro and
 * unmutes 1.5 seconds later. ShowLoading chooses between flat and VR loading objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EyeController : MonoBehaviour {

    [SerializeField]
    private Transform upperLid;

    [SerializeField]
    private Transform lowerLid;

    [SerializeField]
    public bool eyesClosed;

    [SerializeField]
    public bool showLoading;

    [SerializeField]
    private GameObject loadingObj;
    [SerializeField]
    private GameObject loadingVRObj;
    [SerializeField]
    private GameObject loadingNOCB;

    private float lidDistance;

    [SerializeField]
    private float lidDistanceOpen = 0.38f;

    [SerializeField]
    private float lidDistanceClosed;

    [SerializeField]
    private float lidSpeed = 6.0f;

    private float targetLidDistance;

    private Intro intro;

    public bool vrLoading;
    public bool showReadyDevice;

    void Awake()
    {
        intro = FindObjectOfType<Intro>();
        lidDistance = lidDistanceClosed;
        targetLidDistance = lidDistanceClosed;
        lidDistance = 0;
    }

    void Start()
    {
        AudioListenerHandler.instance.MuteListener();

        if (loadingObj != null)
        {
            loadingObj.SetActive(false);
        }

        if (loadingVRObj != null)
        {
            loadingVRObj.SetActive(false);
        }

        if (loadingNOCB != null)
        {
            loadingNOCB.SetActive(false);
        }

        OpenEyes();
    }

    void Update()
    {
        if (eyesClosed)
        {
            targetLidDistance = lidDistanceClosed;
        }
        else
        {
            targetLidDistance = lidDistanceOpen;
        }

        // With lidSpeed 6 at 60 frames per second each frame closes 10 percent of the gap; at 100
        // the factor exceeds 1 and Lerp clamps, so the lids reach their target in one frame.
        lidDistance = Mathf.Lerp(lidDistance, targetLidDistance, Time.deltaTime * lidSpeed);

        // Both lids sit the same distance from the centre, so a distance of 0 brings them together
        // there.
        upperLid.transform.localPosition = Vector3.up * lidDistance;
        lowerLid.transform.localPosition = Vector3.up * -lidDistance;

        if (loadingObj != null)
        {
            // Runs whatever vrLoading is, so loadingObj follows showLoading in both modes.
            loadingObj.SetActive(showLoading);
        }
    }

    #region Coroutine

    public void OpenEyes()
    {
        StartCoroutine(OpenEyesCoroutine());
    }

    IEnumerator OpenEyesCoroutine()
    {
        GazeController gc;
        gc = FindObjectOfType<GazeController>();

        if (gc != null)
        {
            gc.SetCanGaze(false);
        }

        eyesClosed = true;

        // Saving and restoring lidSpeed makes the closing snap while opening uses the normal
        // speed.
        float tempLidSpeed = lidSpeed; // go to black
        lidSpeed = 100;

        yield return new WaitForSeconds(0.2f);

        // Raumübergang?
        if(Application.loadedLevelName != (GameInfo.instance.sceneName_StartMenu))
        {
            ShowLoading(true);
        }

        float timer;

        if (SaveLoadHandler.instance.gameLoaded == true)
        {
            timer = 12;
        }
        else
        {
            timer = 0.5f;
        }

        yield return new WaitForSeconds(timer);

        lidSpeed = tempLidSpeed;

        SettingsController.instance.InitCamera(false);

        eyesClosed = false;

        if (gc != null)
        {
            gc.SetCanGaze(true);
        }

        ShowLoading(false);

        if (intro != null)
        {
            intro.PlayIntro();
        }
        yield return new WaitForSeconds(1.5f);

        AudioListenerHandler.instance.UnmuteListener();
    }

    #endregion

    public void CloseEyes()
    {
        eyesClosed = true;
        AudioListenerHandler.instance.MuteListener();
    }

    public void ShowLoading(bool _showLoading)
    {
        showLoading = _showLoading;

        if(loadingObj == null)
        {
            return;
        }

        // In flat mode loadingObj always follows the flag and loadingNOCB only when
        // showReadyDevice is set; in VR mode only loadingVRObj changes, and only when
        // showReadyDevice is set.
        if (!vrLoading)
        {
            loadingObj.SetActive(showLoading);

            if (loadingNOCB == null)
                return;

            if (showReadyDevice)
            {
                loadingNOCB.SetActive(showLoading);
            }
        }
        else
        {
            if (loadingVRObj == null)
                return;

            if (showReadyDevice)
            {
                loadingVRObj.SetActive(showLoading);
            }
        }
    }

    public void ShowVRAnimation(bool _showAnimation)
    {
        loadingVRObj.SetActive(_showAnimation);
    }

    /// <summary>
    /// Unlike CloseEyes, drops lidDistance to 0 at once and leaves audio as it is.
    /// </summary>
    public void ForceCloseEyes()
    {
        eyesClosed = true;
        lidDistance = 0;
    }
}
