/*
 * Opens a spotlight's cone from zero to its authored angle after a delay each time the object is
 * enabled. The serialized maxAngle is replaced in Awake by the light's own angle.
 */
using UnityEngine;
using System.Collections;

public class LightHint : MonoBehaviour {

    [SerializeField] private float maxAngle;
    private float angle;
    [SerializeField] private float speed = 0.2f;

    [SerializeField] private float delay = 1.5f;
	
    void Awake() {
        maxAngle = GetComponent<Light>().spotAngle;
    }

    void OnEnable() {
        angle = 0;
        GetComponent<Light>().spotAngle = angle;
        StartCoroutine(ChangeAngle(delay));
    }

    private IEnumerator ChangeAngle(float delay) {
        yield return new WaitForSeconds(delay);

        // WaitForSeconds resumes at most once per frame, so steps are bound to the frame rate. The
        // last value set is the last one below maxAngle. For example, with speed 0.2 and an angle
        // of 30 that is about 29.8 after 150 steps.
        while (angle < maxAngle) {
            yield return new WaitForSeconds(0.01f);
            GetComponent<Light>().spotAngle = angle;

            angle += speed;
        }
    }
}
