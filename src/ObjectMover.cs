using UnityEngine;

/// <summary>
/// Keeps one position for baking lightmaps and puts the object at another when the game starts.
/// </summary>
public class ObjectMover : MonoBehaviour {

    [SerializeField]
    private Vector3 lightmapPosition;
    [SerializeField]
    private Vector3 gameStartPosition;


    void Awake() {
        transform.localPosition = gameStartPosition;
    }

    void OnDrawGizmosSelected() {
        Gizmos.color = Color.green;
        // Both gizmos treat the stored values as offsets from the current world position.
        Gizmos.DrawSphere(transform.position + lightmapPosition, 0.25f);

        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(transform.position + gameStartPosition, 0.25f);
    }
}
