/*
 * Lights the arrows white in turn as currentValue grows: arrow i comes on past i·interval/count,
 * so with interval 3 and three arrows, a value of 1.5 lights two.
 */
using UnityEngine;

public class MoveIndicator : MonoBehaviour {

	[SerializeField]
	private Renderer[] arrows;
	public float interval;
	public float currentValue=0.0f;

	void Start () {
		for(int i=0; i < arrows.Length; i++){
			arrows[i].GetComponent<Renderer>().material.color = Color.black;
		}
	}

	void LateUpdate () {

		for(int i=0; i < arrows.Length; i++){

			if(currentValue > (interval/arrows.Length) * i){
				arrows[i].GetComponent<Renderer>().material.color = Color.white;
			}else{
				arrows[i].GetComponent<Renderer>().material.color = Color.black;
			}
		}
	}
}
