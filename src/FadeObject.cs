using UnityEngine;
using System.Collections;

/// <summary>
/// Scales the object up from zero to its authored scale each time it is enabled, after a delay.
/// </summary>
public class FadeObject : MonoBehaviour {

    [SerializeField]
    private Vector3 maxSize;
    private float size;

    [SerializeField] private float speed = 0.05f;
    [SerializeField] private float delay = 1.5f;

    void Awake() {
        // The authored scale is read here before OnEnable zeroes it, so Awake must run first.
        maxSize = transform.localScale;
    }

    void OnEnable() {
        size = 0;
        transform.localScale = Vector3.zero;
        StartCoroutine(FadeIn(delay));
    }

    private IEnumerator FadeIn(float delay) {
        yield return new WaitForSeconds(delay);

        // Grows as a fraction of the authored scale and ends at it; with speed 0.05, that is 20
        // steps.
        while (size < 1) {
            yield return new WaitForSeconds(0.01f);
            transform.localScale = maxSize * size;

            size += speed;
        }
        transform.localScale = maxSize;
    }
}
