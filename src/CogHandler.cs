/*
 * When activated, sets the "activated" bool on the assigned Animator, if any; deactivation does
 * nothing.
 */
using UnityEngine;

public class CogHandler : UseableObject
{
    [SerializeField]
    private Animator animator;

    public override void Activate()
    {
        if (animator != null)
        {
            animator.SetBool("activated", true);
        }
    }

    public override void Deactivate()
    {
    }
}
