/*
 * Looks up two localized strings once in Awake, one for textKey and a default combine message, and
 * shows either on the HUD for three seconds when asked.
 */
using UnityEngine;

public class CombineItemText : MonoBehaviour
{
    [SerializeField]
    public GameObject combinationObject;

    [SerializeField]
    private string textKey;

    /// <summary>
    /// Saves the text that belongs to "textKey"
    /// </summary>
    string text;
    string defaultText;

    HUDController hudController;

    void Awake()
    {
        hudController = FindObjectOfType<HUDController>();
        text = galrerel.Language.Get(textKey);
        defaultText = galrerel.Language.Get("T_COMBINE_DEFAULT");
    }

    public void ShowCombineItemText()
    {
        hudController.ShowText(text, 3f);
    }

    public void ShowDefaultText()
    {
        hudController.ShowText(defaultText, 3f);
    }
}
