/*
 * When activated, turns off gaze if a GazeController was found, then loads the level-one scene
 * named in GameInfo 11.5 seconds later. Deactivate does nothing, so the pending load cannot be
 * stopped through it.
 */
using UnityEngine;
using System.Collections;

public class IntroEnd : UseableObject
{
    private GazeController gc;

    private void Awake()
    {
        gc = FindObjectOfType<GazeController>();
    }

    public override void Activate()
    {
        if (gc != null)
        {
            gc.SetCanGaze(false);
        }

        StartCoroutine(StartTimer());
    }

    public override void Deactivate() { }

    void IntroExit()
    {
        Application.LoadLevel(GameInfo.instance.sceneName_Level1);
    }

    IEnumerator StartTimer()
    {
        yield return new WaitForSeconds(11.5f);
        IntroExit();
    }

}
