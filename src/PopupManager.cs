using UnityEngine;

/// <summary>
/// Has no behaviour; it is only an empty component.
/// </summary>
public class PopupManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
