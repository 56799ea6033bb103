/*
 * Picks a text key from a preset or a custom key, translates it, wraps it and hands it to the
 * PopupController on the same object. This happens during Awake, before the controller's Start
 * writes the text to its TextMesh.
 */
using UnityEngine;
using galrerel;

public class PopupLocalization : MonoBehaviour {
    [SerializeField] PopupText textPreset;
    [SerializeField] string customKey;
    [SerializeField] string formatedText;
    PopupController popupController;
    [SerializeField] int maxCharacterPerLine = 5;

    void Awake() {
        string text = InitText();
        formatedText = FormatText(text);

        popupController = GetComponent<PopupController>();
        popupController.text = formatedText;
    }

    /// <summary>
    /// Counts characters and, once past maxCharacterPerLine, inserts a line break before the next
    /// space or hyphen, so the new line starts with that character. With max 5, "hello world"
    /// reaches count 6 at the space and becomes "hello", a line break, then " world". A word longer
    /// than the limit is never split.
    /// </summary>
    string FormatText(string _text) {
        int currCharCount = 0;
        string returnString = string.Empty;

        for (int i = 0; i < _text.Length; i++) {
            currCharCount++;
            char c = _text[i];
            if (currCharCount > maxCharacterPerLine) {
                if (c == ' ' || c == '-') {
                    returnString += "\r\n";
                    currCharCount = 0;
                }
            }

            returnString += c;
        }

        return returnString;
    }

    string InitText() {
        string key = string.Empty;

        switch (textPreset) {
            case PopupText.UseCustomKey:
                // Custom keys are upper-cased before lookup.
                key = customKey.ToUpper();
                break;
            case PopupText.QUIT:
                key = "T_POPUP_QUIT";
                break;
            case PopupText.RESTART:
                key = "T_POPUP_NEWGAME";
                break;
            case PopupText.PAUSE:
                key = "T_CONTROLS_PAUSE";
                break;
            case PopupText.TEST:
                key = "!_This is only a Test Message. Just ignore it ;)";
                break;
            case PopupText.GAMEEND:
                key = "T_POPUP_GAMEEND";
                break;       
        }

        return Language.Get(key);
    }
}
