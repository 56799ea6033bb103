/*
 * Base for riddle outcomes; the flag is true when the riddle was force-solved rather than solved
 * in play.
 */
using UnityEngine;

public abstract class RiddleEvent : MonoBehaviour {

	public abstract void Activate(bool _ignore);

}
