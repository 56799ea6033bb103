/*
 * When activated, waits loadDelay seconds and then loads the scene with build index nextScene; a
 * negative index only waits. Each Activate starts its own delayed load.
 */
using UnityEngine;
using System.Collections;

public class Event_SwitchScene : UseableObject {

    [SerializeField]
    private int nextScene;
    [SerializeField]
    private float loadDelay = 1.0f;

    public override void Activate()
    {
        StartCoroutine(LoadSceneDelayed(loadDelay, nextScene));
    }

    public override void Deactivate()
    {

    }

    IEnumerator LoadSceneDelayed(float _delay, int _scene)
    {
        yield return new WaitForSeconds(_delay);

        // Load the scene if index was not -1
        if (_scene >= 0)
        {
            Application.LoadLevel(_scene);
        }
    }
}
