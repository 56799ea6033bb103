/*
 * Runs a once-per-second countdown that, after helpInterval seconds without a reset, asks the HUD
 * to show every child GS_Hint that is both fulfilled and enabled. Hints reset the countdown when
 * they start, optionally with their own interval, and the editor helpers create child hint objects
 * or re-list them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ExecuteInEditMode]
public class GS_Controller : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so the GS_Controller that wakes last is the one the hints talk to.
    /// </summary>
    public static GS_Controller instance;

    [Header("Guiding System")]
    [SerializeField]
    private     bool    useGuidingSystem = true;
    [SerializeField]
    private     int     hintShowTime = 6;
    [HideInInspector]
    public      List<GameObject>    hintObjects = new List<GameObject>();
    [SerializeField]
    private     float   helpInterval = 15.0f;
    [SerializeField]
    private     int     timer;

    [HideInInspector]
    GS_Hint[] hints;

    void Awake()
    {
        instance = this;
        hints = GetComponentsInChildren<GS_Hint>();
    }

    IEnumerator Countdown()
    { 
        //Starts counting v Second, when counter >= hintInterval then show hint;
        while(useGuidingSystem)
        {
            yield return new WaitForSeconds(1.0f);
            timer++;
            // timer counts whole seconds, so with helpInterval 15.5 the hint fires on the 16th
            // tick.
            if(timer >= helpInterval)
            {
                timer = 0;
                ShowHint();
            }
        }
    }

    void ShowHint()
    {
        //Display every fulfilled hint
        for (int i = 0; i < hints.Length; i++)
        {
            if(hints[i].Fulfilled && hints[i].useHint)
            {
                HUDController.instance.ShowHint(hints[i].GetTextKey(), hintShowTime);
            }
        }
    }

    public void StartGuidingSystem()
    {
        if(SettingsController.instance.useHints)
            StartCoroutine(Countdown());
    }

    public void CreateHint()
    {
        GameObject newHint = new GameObject("hint", typeof(GS_Hint));
        newHint.transform.parent = transform;
        hintObjects.Add(newHint);
        newHint.AddComponent<GS_HintCondition>();

    }

    public void UpdateHints()
    {
        // Rebuilt from the current children, so hint objects added or deleted by hand in the
        // hierarchy are picked up.
        hintObjects.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (!hintObjects.Contains(child))
            {
                hintObjects.Add(child);
            }
        }
    }

    public void ResetCountdown()
    {
        timer = 0;
    }
    public void ResetCountdown(float _newInterval)
    {
        // Zero or negative intervals, such as the GS_Hint default of -1, keep the current
        // helpInterval and only restart counting.
        if (_newInterval > 0.0f)
        {
            helpInterval = _newInterval;
        }

        timer = 0;
    }
    
}
