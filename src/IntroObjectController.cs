/*
 * When activated, hides its own GameObject nine seconds later. Deactivate is empty, so the timer
 * runs to the end once started.
 */
using UnityEngine;
using System.Collections;

public class IntroObjectController : UseableObject
{
    public override void Activate()
    {
        StartCoroutine(DeactivationTimer());
    }

    public override void Deactivate() { }

    void DeactivateIntro()
    {
        gameObject.SetActive(false);
    }

    IEnumerator DeactivationTimer()
    {
        yield return new WaitForSeconds(9);
        DeactivateIntro();
    }
}
