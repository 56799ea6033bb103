using UnityEngine;

/// <summary>
/// Base of everything the player can use; Activate and Deactivate are the interaction entry points.
/// </summary>
public abstract class UseableObject : MonoBehaviour {

	public bool ready = true; //kann erst wieder interagiert werden, wen es "ready" ist

	public abstract void Activate();
	public abstract void Deactivate();

}
