using UnityEngine;

/// <summary>
/// Marks the Cardboard head of the intro's camera rig, under which the start menu puts the eyes in VR
/// mode.
/// </summary>
public class IntroCardboardHelper : MonoBehaviour {

	public static IntroCardboardHelper instance;

	public Transform cardboardHead;

	void Awake()
	{
		instance = this;
	}
}
