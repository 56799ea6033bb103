/*
 * Holds the tutorial keys for each situation and finds itself lazily through FindObjectOfType,
 * caching the result.
 */
using UnityEngine;
using hg.ApiWebLanguageKit;

public class TutorialController : MonoBehaviour {

	private static TutorialController _instance;

	[SerializeField]
	public tutorialSituation[] tutorialSituations;

	public static TutorialController instance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType<TutorialController>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Returns the first unshown entry for the situation and marks it shown. With two entries for
	/// one situation, successive calls return the first key, then the second, then an empty string.
	/// </summary>
	public string GetKey(TutorialSituation situation){
		for(int c=0; c<tutorialSituations.Length; c++){
			tutorialSituation t_situation = tutorialSituations[c];
			if(situation == t_situation.situation && t_situation.alreadyShowen == false){
				t_situation.alreadyShowen = true;
				return t_situation.key;
			}
		}
		return string.Empty;
	}

	[System.Serializable]
	public class tutorialSituation{
		[SerializeField]
		public TutorialSituation situation;
		[SerializeField]
		public string key;
		[SerializeField]
		public bool alreadyShowen = false;
	}

}
