/*
 * Toggles an Animator found on the same object: Awake enables or disables it from startActive,
 * Activate switches it on, and DeactivateAnimator switches it off only when
 * deactivateAfterAnimation is set.
 */
using UnityEngine;

public class ActivateAnimator : UseableObject
{

    [SerializeField]
    private bool startActive;

    [SerializeField]
    private bool deactivateAfterAnimation;

    private Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
        if (anim != null)
        {
            if (startActive)
            {
                anim.enabled = true;
            }
            else
            {
                anim.enabled = false;
            }
        }
    }

    public override void Activate()
    {
        if (anim != null)
        {
            anim.enabled = true;
        }
    }

    public override void Deactivate()
    {
    }

    /// <summary>
    /// Does nothing unless an Animator was found in Awake and deactivateAfterAnimation is true.
    /// </summary>
    public void DeactivateAnimator()
    {
        if (anim != null && deactivateAfterAnimation == true)
        {
            anim.enabled = false;
        }
    }
}
