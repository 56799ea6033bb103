/*
 * Keeps the first instance alive across scene loads and destroys the object of any later
 * duplicate.
 */
using UnityEngine;

public class AudioListenerInstance : MonoBehaviour 
{
	public static AudioListenerInstance instance;
	
	#region Unity Delegates
	
	void Awake()
	{
		if(instance == null) 
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		
		else 
		{
			Destroy(gameObject);
		}
	}
	
	#endregion
}
