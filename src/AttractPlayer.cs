using UnityEngine;

/// <summary>
/// Has no behavior of its own; attaching it changes nothing.
/// </summary>
public class AttractPlayer : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
