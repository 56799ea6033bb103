/*
 * Drives the heads-up display from one shared fontAlpha value, which Update copies into
 * OnScreenText every frame, so every text fade runs as a coroutine here. A polling coroutine
 * switches the crosshair between normal, item and save states. ShowText fades a message in, holds
 * it and fades it out. ShowTextInfinite only fades in and waits for HideText to fade out; both
 * stop the coroutine held in fade before starting their own. Hints queue in two parallel lists
 * that CheckMessageStack shows one by one whenever showText is false. Awake must run first, since
 * it finds the InventoryController, EyeController and OnScreenText the other methods use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using galrerel;

public class HUDController : MonoBehaviour {
    Rect crosshairPosition;
    [SerializeField] private bool showFps = true;
    [SerializeField] Crosshair crosshair;
    [HeaderAttribute("Crosshair")]
    Texture2D crosshairTexture;
    [SerializeField] private OnScreenText onScreenText;
    [SerializeField] float crosshairOffset;
    [SerializeField] float crosshairSeparation;
    [SerializeField] float crosshairSize = 0.1f;
    [SerializeField] Texture2D crosshairLook;
    [SerializeField] Texture2D crosshairItem;
    [SerializeField] Texture2D crosshairSave;

    public bool hideGUI;
    [HeaderAttribute("GUI Text")]
    [SerializeField]
    string text = string.Empty;
    [SerializeField] float displayTime;
    [SerializeField] float vrTextWidth = 200;
    [SerializeField] float vrTextHeight = 100;
    [SerializeField] int fontSize = 20;
    [SerializeField] float textX;
    [SerializeField] float textY;
    [SerializeField] Color fontColor = Color.white;
    [SerializeField] Font font;
    [SerializeField] float fontAlpha = 1f;
    Rect textPosition;
    float textWidth;
    float textHeight;
    float fullscreenTextWidth;
    float fullscreenTextHeight;

    GUIStyle vrStyle;
    GUIStyle fullscreenStyle;
    GUIStyle fpsStyle;
    GUIStyle textStyle;
    InventoryController ic;
    FpsDisplay fpsDisplay;
    GazeController gazeController;
    EyeController eyeController;

    /// <summary>
    /// Each Awake overwrites this, so the most recently awakened HUDController is the one that
    /// popups and other classes reach.
    /// </summary>
    public static HUDController instance;

    /// <summary>
    /// True from the start of a message until its fade-out finishes; CheckMessageStack waits for it
    /// to be false before showing the next queued entry.
    /// </summary>
    bool showText;
    Coroutine fade;
    /// <summary>
    /// Parallel lists: entry i of stackedMessages is shown for displayTimes[i] seconds, so both are
    /// added to, removed from and cleared together.
    /// </summary>
    List<string> stackedMessages = new List<string>();
    List<float> displayTimes = new List<float>();

    public bool showSaveIcon;                     // save symbol under the linterna
    /// <summary>
    /// Non-null while CheckMessageStack runs, which keeps ShowStackedMessage from starting a second
    /// loop.
    /// </summary>
    Coroutine checkMessageStack;

    void Awake() {
        instance = this;
        ic = FindObjectOfType<InventoryController>();
        fpsDisplay = GetComponent<FpsDisplay>();
        gazeController = FindObjectOfType<GazeController>();
        eyeController = FindObjectOfType<EyeController>();

        crosshairTexture = crosshairLook;

        if (crosshair == null) {
            crosshair = FindObjectOfType<Crosshair>();
        }

        if (onScreenText == null) {
            onScreenText = FindObjectOfType<OnScreenText>();
        }

        vrStyle = new GUIStyle {
            stretchWidth = true,
            stretchHeight = true,
            fontSize = 8,
            alignment = TextAnchor.MiddleCenter,
            font = font,
            wordWrap = true,
        };

        fullscreenStyle = new GUIStyle {
            stretchWidth = true,
            stretchHeight = true,
            fontSize = fontSize * 2,
            alignment = TextAnchor.MiddleCenter,
            font = font,
            wordWrap = true,
        };
        // Leaves a 100-pixel margin; on a 1920-pixel-wide screen this is 1820.
        fullscreenTextWidth = Screen.width - 100;

        fpsStyle = new GUIStyle {
            stretchWidth = true,
            stretchHeight = true,
            fontSize = 25,
            alignment = TextAnchor.MiddleCenter,
            font = font,
            wordWrap = true,
        };
        fpsStyle.normal.textColor = Color.white;

        // Start empty and fully transparent, so nothing shows until a message is requested.
        text = string.Empty;
        fontAlpha = 0f;
        vrStyle.fontSize = fontSize;
        vrStyle.normal.textColor = new Color(fontColor.r, fontColor.g, fontColor.b, fontAlpha);

        StartCoroutine(UpdateHUD());
    }

    IEnumerator UpdateHUD() {
        while (true) {
            
            // change crosshair icon
            if (ic.selectedItem == null) {
                crosshair.UpdateCrosshair(Crosshair.CrosshairState.Normal);
            }
            else {
                crosshair.UpdateCrosshair(Crosshair.CrosshairState.Item);
            }

            // save icon
            if (showSaveIcon) {
                // Checked after the item state, so while the save flag is set it overrides the
                // normal or item crosshair on each tick.
                crosshair.UpdateCrosshair(Crosshair.CrosshairState.Save);
            }
            

            // Polling interval: crosshair changes can lag up to 0.1 seconds behind the inventory.
            yield return new WaitForSeconds(0.1f);
        }
    }

    void Update() {
        onScreenText.fontAlpha = fontAlpha;
    }

    public void ShowCrosshair(bool _show) {
        crosshair.gameObject.SetActive(_show);
    }
    
    public void TranslateKeyAndShowText(string _key, float _displayTime) {
        ShowText(Language.Get(_key), _displayTime);
    }

    public void ShowText(string _text, float _displayTime) {
        // don't show texts in pure blind mode
        if (eyeController.eyesClosed) {
            return;
        }

        if (!showText) {
            showText = true;
        }

        // Stopping the old fade keeps two coroutines from changing fontAlpha at once; the new
        // message restarts from alpha 0.
        if (fade != null) {
            StopCoroutine(fade);
        }

        this.displayTime = _displayTime;
        text = _text;

        onScreenText.UpdateText(_text, 30);

        fade = StartCoroutine(TextFade());
    }

    public void ShowHint(string _text, float _displayTime) {
        // Queues only if the translated text differs from the last queued entry. The same hint
        // requested twice in a row is queued once, but a hint already taken off the queue can be
        // queued again.
        if (stackedMessages.Count == 0 || (stackedMessages.Count > 0 && Language.Get(_text) != stackedMessages[stackedMessages.Count - 1])) {
            ShowStackedMessage(_text, _displayTime);
        }
    }

    public void TranslateKeyAndShowTextInfinite(string _key) {
        ShowTextInfinite(Language.Get(_key));
    }

    public void ShowTextInfinite(string _text) {
        onScreenText.UpdateText(string.Empty, 30);
        // These run before the eyes-closed check, so with eyes closed this call blanks the shown
        // message and shows nothing new.
        fontAlpha = 0f;

        // don't show texts in pure blind mode
        if (eyeController.eyesClosed) {
            return;
        }

        if (!showText) {
            showText = true;
        }

        if (fade != null) {
            StopCoroutine(fade);
        }

        text = _text;
        onScreenText.UpdateText(_text, 30);

        // Fade-in only: alpha stays at 1 and showText stays true until HideText, so queued hints
        // wait meanwhile.
        fade = StartCoroutine(TextFadeIn());       
    }

    public void HideText() {
        if (fade != null) {
            StopCoroutine(fade);
        }

        fade = StartCoroutine(TextFadeOut());
    }

    /// <summary>
    /// Fades in over ten 0.05-second steps (about 0.5 s), holds for displayTime, then fades out in
    /// five steps (about 0.25 s). With displayTime 3, the message lasts roughly 3.75 seconds.
    /// </summary>
    IEnumerator TextFade() {
        fontAlpha = 0f;        
        while (fontAlpha < 1f) {
            yield return new WaitForSeconds(0.05f);
            fontAlpha += 0.1f;
        }
        // Repeated float additions of 0.1 can end slightly above 1, so alpha is set to exactly 1.
        fontAlpha = 1f;

        yield return new WaitForSeconds(displayTime);

        fontAlpha = 1f;

        while (fontAlpha > 0f) {
            yield return new WaitForSeconds(0.05f);
            fontAlpha -= 0.2f;
        }
        fontAlpha = 0f;
        // Resetting showText lets CheckMessageStack show the next queued entry.
        text = string.Empty;
        displayTime = 0f;
        showText = false;
    }

    IEnumerator TextFadeIn() {
        fontAlpha = 0f;
        while (fontAlpha < 1f) {
            yield return new WaitForSeconds(0.05f);
            fontAlpha += 0.1f;
        }
        fontAlpha = 1f;
    }

    IEnumerator TextFadeOut() {
        fontAlpha = 1f;

        while (fontAlpha > 0f) {
            yield return new WaitForSeconds(0.05f);
            fontAlpha -= 0.2f;
        }
        fontAlpha = 0f;
        text = string.Empty;
        displayTime = 0f;
        showText = false;
    }

    /// <summary>
    /// show crosshair symbol under the linterna for 2 seconds
    /// </summary>
    public void ShowSaveIndicator() {
        // A call while the icon is already showing does not extend its 2 seconds.
        if (!showSaveIcon) {
            StartCoroutine(ShowSaveIcon());
        }
    }

    IEnumerator ShowSaveIcon() {
        showSaveIcon = true;

        yield return new WaitForSeconds(2f);

        showSaveIcon = false;
    }


    // STACKED MESSAGE
    public void ShowStackedMessage(string _text, float _time) {
        // Stores the translated text, which is why ShowHint compares against Language.Get of its
        // argument.
        stackedMessages.Add(Language.Get(_text));
        displayTimes.Add(_time);

        if (checkMessageStack == null) {
            checkMessageStack = StartCoroutine(CheckMessageStack());
        }
    }

    /// <summary>
    /// Clears the queued texts together with their display times.
    /// </summary>
    public void ClearMessageStack() {
        // The shown message and the running loop are left alone; the loop ends on its next check
        // because the lists are empty.
        stackedMessages.Clear();
        displayTimes.Clear();
    }

    /// <summary>
    /// Every 0.5 seconds, shows the oldest queued entry, but only when no message is active.
    /// </summary>
    IEnumerator CheckMessageStack() {
        while (stackedMessages.Count > 0) {
            yield return new WaitForSeconds(0.5f);
            if (!showText && stackedMessages.Count > 0) {
                text = stackedMessages[0];
                onScreenText.UpdateText(text, 30);
                displayTime = displayTimes[0];
                stackedMessages.RemoveAt(0);
                displayTimes.RemoveAt(0);
                showText = true;
                // TextFade clears showText at its end, which releases the next entry.
                fade = StartCoroutine(TextFade());
            }
        }

        // Cleared so the next ShowStackedMessage starts a new loop.
        checkMessageStack = null;
    }
   
    
}
