/*
 * Writes a fixed debug message once per second, starting without delay from Awake.
 */
using UnityEngine;

public class binIchDa : MonoBehaviour
{
	void Awake()
	{
		// The method is found by its name string, so renaming Anders stops the calls without a
		// compile error.
		InvokeRepeating("Anders", 0, 1f);
	}

	void Anders()
	{
		Debug.Log("Bin DA!!!!!");
	}

}
