/*
 * Places the object at gameStartPosition, local to its parent, when it loads. lightmapPosition is
 * only drawn as a green gizmo next to a blue one for the start position while selected.
 */
using UnityEngine;

public class ObjectMover : MonoBehaviour {

    [SerializeField]
    private Vector3 lightmapPosition;
    [SerializeField]
    private Vector3 gameStartPosition;


    void Awake() {
        // Whatever local position the object had in the scene is replaced at load.
        transform.localPosition = gameStartPosition;
    }

    void OnDrawGizmosSelected() {
        Gizmos.color = Color.green;
        // Both gizmos show the stored values as local positions, as Awake uses them.
        Gizmos.DrawSphere(transform.parent != null ? transform.parent.TransformPoint(lightmapPosition) : lightmapPosition, 0.25f);

        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(transform.parent != null ? transform.parent.TransformPoint(gameStartPosition) : gameStartPosition, 0.25f);
    }
}
