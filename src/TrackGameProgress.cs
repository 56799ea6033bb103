/*
 * Caches every object tagged Torch at Awake; on request, it disables the collider and FocusItem of
 * each torch that still exists.
 */
using UnityEngine;

public class TrackGameProgress : MonoBehaviour {

	GameObject[] wallTorches;

	void Awake(){
		wallTorches  = GameObject.FindGameObjectsWithTag("Torch");
	}

	public int progress;

	public void DeactivateTorches(){
		if(wallTorches == null)
			return;

		for (int i = 0; i < wallTorches.Length; i++){
			GameObject torch = wallTorches[i];
			if(torch != null){
				torch.GetComponent<Collider>().enabled = false;
				FocusItem f = torch.GetComponent<FocusItem>();
				if(f != null){
					f.enabled = false;
				}
			}
		}
	}
}
