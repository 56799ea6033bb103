/*
 * Renders the HUD message on the required TextMesh, also in edit mode. UpdateText stores
 * word-wrapped text, and Update pushes that text and the current alpha into the mesh every frame;
 * other scripts set fontAlpha directly, so fading is driven from outside. The first instance
 * becomes the shared instance and later ones destroy their GameObject. The font size is chosen
 * once in Awake from the cardboard setting.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
[ExecuteInEditMode]
public class OnScreenText : MonoBehaviour {
    public static OnScreenText instance;

    public string text;
    public Color fontColor;
    [Range(0, 1)]
    public float fontAlpha;
    int currentFontSize;

    TextMesh textMesh;
    MeshRenderer meshRenderer;

    public int maxCharacterPerLine = 25;
    public bool showText = true;

    [Header("Textstyle VR")]
    [SerializeField]
    int fontSizeVR = 64;
    [HeaderAttribute("Textstyle 360")]
    [SerializeField]
    int fontSize360 = 88;

	// Use this for initialization
	void Awake () {
        if (instance == null) {
            instance = this;
        } else {
            Destroy(gameObject);
        }

        meshRenderer = GetComponent<MeshRenderer>();
        textMesh = GetComponent<TextMesh>();

        textMesh.fontSize = GetFontSize();
	}

    void Update() {
        textMesh.text = text;
        // The alpha in fontColor is overwritten every frame, so only fontAlpha controls
        // transparency.
        fontColor.a = fontAlpha;
        textMesh.color = fontColor;
    }


    public void UpdateText(string _text, int _maxCharPerline) {
        text = Helper.FormatText(_text, _maxCharPerline);
        maxCharacterPerLine = _maxCharPerline;
    }
    int GetFontSize() {
		// Reads the SettingsController instance, so one must be findable when this Awake runs.
		if (SettingsController.instance.cardboardMode) {
			return fontSizeVR;
		} else {
			return fontSize360;
		}
	}


    public void DisplayText(bool _display) {
        if (meshRenderer != null) {
            meshRenderer.enabled = _display;
        }
    }
}
