/*
 * Tracks one hint's life cycle from its sibling GS_HintCondition components. Each frame the hint
 * is Fulfilled while all conditions hold, and the first time it falls back from fulfilled to
 * unfulfilled it becomes Obsolete for good and clears the HUD message stack. On its first check
 * with a controller present, it restarts the GS_Controller countdown using hintInterval. In the
 * editor it also renames its GameObject after description.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GS_Hint : MonoBehaviour {

    [SerializeField]
    string textKey;

    
    public float hintInterval = -1.0f;              //Countdown interval set when this hint starts. Default is GS_Controller.helpInterval. Any value > 0.0f sets the custom time.



    [TooltipAttribute("only needet for inspector-orientation")]
    [SerializeField]
    private string description = "Hint blank";      
    public bool useHint = true;
    [SerializeField]
    private bool fulfilled;
    [SerializeField]
    private bool obsolete;
    private bool started;
    GS_HintCondition[] conditions;                  //All conditions of this hint
    [SerializeField]
    public int conditionSize;

    /// <summary>
    /// True if all conditions are fulfilled.
    /// </summary>
    public bool Fulfilled
    {
        get
        {
            return fulfilled;
        }

        private set
        {
            fulfilled = value;
        }
    }
    /// <summary>
    /// True if the GS_Hint was fulfilled
    /// </summary>
    public bool Obsolete
    {
        get
        {
            return obsolete;
        }

        private set
        {
            obsolete = value;
        }
    }

    void Awake()
    {
        // The array is collected once, so conditions added later through AddCondition are not in
        // it until Awake runs again.
        conditions = GetComponents<GS_HintCondition>();
    }

    void Update()
    {
        
        // Renaming happens only outside play mode, so the hierarchy shows the description while
        // runtime names stay unchanged.
        if(!Application.isPlaying)
        {
            if(description != string.Empty)
            {
                gameObject.name = description;
            }          
        }

        conditionSize = conditions.Length;
        SetFulfilled();
    }
    
    bool CheckFulfilled()
    {
        if (Obsolete)
        {
            return false;
        }
        else
        {
            // The countdown reset happens once per hint; without a controller the hint stays
            // unfulfilled and retries on the next frame.
            if (!started)
            {
                if(GS_Controller.instance == null)
                {
                    return false;
                }
                else
                {
                    
                    GS_Controller.instance.ResetCountdown(hintInterval);
                    started = true;
                }            
            }
            

            for (int i = 0; i < conditions.Length; i++)
            {
                if(!conditions[i].fulfilled)
                {        
                    return false;
                }
            }

            // A hint with no conditions passes the loop trivially, so this check keeps it from
            // ever counting as fulfilled.
            if (conditions.Length>0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
    }

    void SetFulfilled()
    { 
        if(Obsolete)
        {
            return;
        }
        else
        {
            if (CheckFulfilled())
            {
                if(!Obsolete)
                {
                    Fulfilled = true;
                }
            }
            else
            {
                // Only a change from true to false marks the hint obsolete; a hint that was never
                // fulfilled just stays false.
                if(Fulfilled)
                {
                    Obsolete = true;
                    HUDController.instance.ClearMessageStack();
                }
                Fulfilled = false;
	
            }
        }

        

    }
    /// <summary>
    /// Returns the textKey for the needed hint text.
    /// </summary>
    /// <returns> Returns the textKey as string for TextLoader.</returns>
    public string GetTextKey()
    {
        return textKey;
    }

    public void AddCondition()
    {
       gameObject.AddComponent<GS_HintCondition>();
    }
}
