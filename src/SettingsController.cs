/*
 * Settings singleton that persists across scenes. It holds the VR, hint, tutorial, virtual-nose
 * and volume options, and most setters save through SaveLoadXML right away. It also sets up
 * lighting, fog, camera backgrounds and the Cardboard VR mode for each scene. Awake keeps the
 * first instance across loads and destroys any other, and both Awake and OnLevelWasLoaded rerun
 * the scene setup.
 */
using UnityEngine;
using System.Collections;

public class SettingsController : MonoBehaviour {
    public static SettingsController _instance;


    Cardboard cardboard;
    public bool useTutorials;
    public bool useHints;
    public bool cardboardMode;
	public bool userWasAskedForAnalytics;
	public bool userAllowsAnalytics;
    public float volume_all = 1f;

    public bool useVirtualNose;
    public int gameStarts;

    AudioListener audioListener;

    public static SettingsController instance {
        get {
            // Unity's object truth test also treats a destroyed instance as missing, so the getter
            // searches again.
            if (!_instance) {
                 _instance = FindObjectOfType<SettingsController>();
            }
            return _instance;
        }
    }

	void Awake () {
        // init singleton
        if (instance != this) {
            Destroy(gameObject);
        } else {
            DontDestroyOnLoad(_instance.gameObject);
        }

        InitLevel();

        StartCoroutine(InitCardboard());
	}

    void Start() {

    }
    void OnLevelWasLoaded() {
        // Reapplies the stored volume after every scene load.
        AudioListener.volume = volume_all;
        InitLevel();
        StartCoroutine(InitCardboard());
    }

    public void SwitchCardboardMode() {
        if (cardboard != null) {
            cardboard.VRModeEnabled = !cardboard.VRModeEnabled;
        }

        // Logs the value before it is flipped.
        Debug.Log("SwitchCardboardMode() " + cardboardMode.ToString());
        cardboardMode = !cardboardMode;

        SaveLoadXML.SaveSettings();
    }

    public void SetVRMode(bool _useVR) {
        cardboardMode = _useVR;

        SaveLoadXML.SaveSettings();
    }

    public void SetHints(bool _useHints) {
        useHints = _useHints;

        SaveLoadXML.SaveSettings();
    }

    public void SetTutorials(bool _useTutorials) {
        useTutorials = _useTutorials;

        SaveLoadXML.SaveSettings();
    }

    public void SetVirtualNose(bool _useVirtualNose) {
        useVirtualNose = _useVirtualNose;

        SaveLoadXML.SaveSettings();
    }

    public void SetVolumeAllAndSave(float _volume) {
        volume_all = _volume;
        AudioListener.volume = volume_all;

        SaveLoadXML.SaveSettings();
    }

    /// <summary>
    /// Applies the volume without saving, unlike SetVolumeAllAndSave.
    /// </summary>
    public void SetVolumeAll(float _volume) {
        volume_all = _volume;
        AudioListener.volume = volume_all;
    }


    public void RestartGame() {
        GameController.instance.ClearTrashcan();
        // Clears the trashcan before loading scene index 0.
        Application.LoadLevel(0);
    }

    public bool GetVRMode() {
        return cardboardMode;
    }
    

    void InitLevel() {
        // "dungeon_test" gets warm ambient light, fog from 4.5 to 6.8 units and black camera
        // backgrounds; every other scene gets bluish ambient light with fog off.
        if (Application.loadedLevelName == "dungeon_test") {
            RenderSettings.ambientLight = new Color32(195, 133, 65, 255);
            RenderSettings.fog = true;
            RenderSettings.fogColor = new Color32(40, 28, 21, 255);
            RenderSettings.fogStartDistance = 4.5f;
            RenderSettings.fogEndDistance = 6.8f;

            InitCamera(true);

        } else {
            RenderSettings.ambientLight = new Color(0.8f, 0.8f, 1f, 1.0f);
            RenderSettings.fog = false;
            RenderSettings.fogColor = new Color32(180, 180, 180, 255);
            RenderSettings.fogStartDistance = 2f;
            RenderSettings.fogEndDistance = 5f;
        }
    }

    /// <summary>
    /// Sets every camera's background to black, or to the current fog color when setBlack is false.
    /// </summary>
    public void InitCamera(bool setBlack) {
        Camera[] cams = FindObjectsOfType<Camera>();
        for (int i = 0; i < cams.Length; i++) {
            if (setBlack) {
                cams[i].backgroundColor = Color.black;
            } else {
                cams[i].backgroundColor = RenderSettings.fogColor;
            }
        }
    }

    /// <summary>
    /// In the first level and the game-end scene, replaces InitLevel's lighting with black fog and
    /// black ambient light before the first yield, so these values win. After 0.5 seconds, it looks
    /// up the Cardboard object and applies cardboardMode to it.
    /// </summary>
    IEnumerator InitCardboard() {
        if (Application.loadedLevelName == GameInfo.instance.sceneName_Level1 ||
            Application.loadedLevelName == GameInfo.instance.sceneName_GameEnd) {
            RenderSettings.fog = true;
            RenderSettings.fogColor = new Color32(0, 0, 0, 255);
            RenderSettings.ambientLight = new Color(0f, 0f, 0f, 1f);
            yield return new WaitForSeconds(0.5f);

            cardboard = FindObjectOfType<Cardboard>();

            if (cardboard != null) {
                cardboard.VRModeEnabled = cardboardMode;
            }
        } 
    }
}
