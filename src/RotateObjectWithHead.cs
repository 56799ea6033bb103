/*
 * Each frame, eases this object toward the head's local yaw only, lerping by deltaTime times
 * speed, so pitch and roll are ignored. A CardboardHead found in Awake replaces the inspector
 * head.
 */
using UnityEngine;

public class RotateObjectWithHead : MonoBehaviour {
    [SerializeField] Transform head;
    [SerializeField] float speed = 1;
	[SerializeField] bool test;

	void Awake(){
		CardboardHead cbHead = FindObjectOfType<CardboardHead> ();
		if (cbHead != null) {
			head = cbHead.transform;
		}
	}
    void Update() {
        if (head != null) {
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, head.localRotation.eulerAngles.y, 0)), Time.deltaTime * speed);
        }
    }
}
