using UnityEngine;
using hginternal;
using galrerel;

public class ExpensionFileController : MonoBehaviour 
{
	
	#region Vars

	/*+++++ Public Variables +++++*/
	public bool useExpensionFile;

	#endregion
	
	// Use this for initialization
	void Start () 
	{
		// Only when the flag is set; otherwise expansion files are neither initialized nor
		// checked.
		if(useExpensionFile)
		{
			// Expansion File must get initialized first to ensure it is ready
			ExpansionFileManager.Instance.Init();
			// Check For Expansion Files
			ExpansionFileManager.Instance.CheckForExpansionFiles(null);	
		}
	}
}
