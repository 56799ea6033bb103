/*
 * Shows a text string on the TextMesh of its own GameObject, starting at "0", and exposes the
 * display that woke last through the static instance.
 */
using UnityEngine;

public class GoldDisplay : MonoBehaviour {


    public static GoldDisplay instance;
    public GoldDisplay Instance
    {
        get
        {
            return instance;
        }
        private set
        {
            instance = value;
        }
    }
    TextMesh textMesh;
    // Use this for initialization
    void Awake()
    {
        instance = this;
        textMesh = GetComponent<TextMesh>();
        UpdateText("0");
    }

    public void UpdateText(string _text)
    {
        if(textMesh != null)
            textMesh.text = _text;
    }

    string text;
}
