/*
 * Shows the collected gold on a TextMesh. Start reads the score, the maximum score and a score
 * text from the ScoreController singleton, and AssignText writes a localized label, the score pair
 * and the wrapped text. Without a ScoreController nothing is written.
 */
using UnityEngine;
using galrerel;

/// <summary>
/// Displays Score Text from the ScoreController
/// </summary>
public class DisplayScore : MonoBehaviour {

    [SerializeField]
    TextMesh textMesh;

    string text = "_";
    string formatedText = "_";
    string score = "0";
    string maxScore = "0";

    void Awake()
    {
        // Replaces any TextMesh assigned in the inspector with the one on this object.
        textMesh = GetComponent<TextMesh>();
    }

	void Start ()
    {
	    if (ScoreController.instance == null)
        {
            Debug.Log("!No ScoreController found!");
            return;
        }
        text = ScoreController.instance.TranslateScoreToText();
        score = ScoreController.instance.Score.ToString();
        maxScore = ScoreController.instance.MaxScore.ToString();
        AssignText();
    }

    void AssignText()
    {
        formatedText = FormatText(text);
        string hudGoldText = Language.Get("T_HUD_COLLECTEDGOLD");
        textMesh.text = hudGoldText + ": " + score + "/" + maxScore + "\r\n" + formatedText;
    }

    /// <summary>
    /// https://stackoverflow.com/a/45513558
    /// </summary>
    /// <param name="_text"></param>
    /// <returns></returns>
    string FormatText(string _text)
    {
        if (_text == null || _text == string.Empty)
        {
            return "_";
        }
        // Initialize
        int i = 0;
        string str = string.Empty;

        // Once more than 25 characters have passed since the last break, the next space or hyphen
        // starts a new line, with the break placed before it; a space at character 28 of a
        // 30-character text would begin the second line.
        foreach (char charCahracter in _text)
        {
            i++;

            if (i > 25)
            {
                if (charCahracter == ' ' || charCahracter == '-')
                {
                    str += "\r\n";
                    i = 0;
                }
            }

            str += charCahracter;
        }

        return str;
    }
}
