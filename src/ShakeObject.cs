/*
 * Makes the object wander near the spot where it stood when enabled. A coroutine picks a new
 * target each second, Update eases the object toward it, and disabling stops the coroutine and
 * snaps the object back to its start.
 */
using System.Collections;
using UnityEngine;

public class ShakeObject : MonoBehaviour
{
    private Vector3 targetPosition;

    [SerializeField]
    private float range = 2;

    private Vector3 startPosition;

    private Coroutine shakeRoutine;

    private void Update()
    {
        // Each frame covers 0.5·deltaTime of the remaining gap, under 1% at 60 fps, so the object
        // drifts slowly.
        transform.position = Vector3.Lerp(transform.position, this.targetPosition, 0.5f * Time.deltaTime);
    }

    private void OnEnable()
    {
        this.startPosition = transform.position;
        this.targetPosition = startPosition;

        shakeRoutine = StartCoroutine(SetNewPosition());
    }

    private void OnDisable()
    {
        if (shakeRoutine != null)
        {
            StopCoroutine(shakeRoutine);
            shakeRoutine = null;
        }
        transform.position = this.startPosition;
    }

    IEnumerator SetNewPosition()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            // Random.value lies between 0 and 1 on each axis, so offsets are only positive: with
            // range 2 the target lies up to 2 units above each start coordinate.
            this.targetPosition = startPosition + new Vector3(Random.value, Random.value, Random.value) * range;
        }
    }
}
