/*
 * Keeps one persistent handler that, at wake-up and after every scene load, puts a new copy of the
 * audio listener prefab under the main camera and caches the scene's audio sources for muting and
 * unmuting.
 */
using UnityEngine;
using System.Collections;

public class AudioListenerHandler : MonoBehaviour 
{
	#region Vars
	
	public static AudioListenerHandler instance;
	
	/*+++++ Serialized Variables +++++*/
	[SerializeField] private GameObject audioListener;

	/*+++++ Private Variables +++++*/
	private Transform alTransform;
	private AudioSource[] audioSources;
	
	#endregion
	
	#region Unity Delegates
	
	/// <summary>
	/// A later duplicate destroys its whole object and returns before any listener is set up.
	/// </summary>
	void Awake()
	{
		if(instance == null) 
		{
			instance = this;
		}
		
		else 
		{
			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad(gameObject);
		UpdateListenerParent();
	}
	
	void Start()
	{
		StartCoroutine(UnmuteAudioSources());
	}
	
	void OnLevelWasLoaded()
	{
		UpdateListenerParent();
	}
	
	#endregion

	#region Publik Interface

	public void MuteListener()
	{
		AudioListener.volume = 0f;
		StartCoroutine(MuteAudioSources());
	}

	public void UnmuteListener()
	{
		// Restores the global volume from the player's setting rather than a fixed level.
		AudioListener.volume = SettingsController.instance.volume_all;
		StartCoroutine(UnmuteAudioSources());
	}

	#endregion

	#region Private Interface

	/// <summary>
	/// Needs Camera.main in the loaded scene; each call adds another listener copy under that
	/// camera.
	/// </summary>
	void UpdateListenerParent()
	{
		audioSources = FindObjectsOfType<AudioSource>();
		GameObject _tempAudioListener = Instantiate(audioListener);
		
		alTransform = _tempAudioListener.transform;
		alTransform.parent = Camera.main.transform;
		alTransform.localPosition = Vector3.zero;
		alTransform.localRotation = Quaternion.identity;
	}
	
	/// <summary>
	/// Waits half a second, then unmutes the sources cached by the last scan.
	/// </summary>
	IEnumerator UnmuteAudioSources()
	{
		yield return new WaitForSeconds(.5f);
		for(int i = 0; i < audioSources.Length; i++)
		{
			audioSources[i].mute = false;
		}
	}
	
	/// <summary>
	/// After half a second, rescans the scene's audio sources into the cache.
	/// </summary>
	IEnumerator MuteAudioSources()
	{
		yield return new WaitForSeconds(.5f);
		audioSources = FindObjectsOfType<AudioSource>();
	}
	#endregion
}
