/*
 * Dims a button's child text while the button is not interactable, checking every frame and
 * restoring the text's starting color otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonTextColor : MonoBehaviour 
{
	#region Vars
	
	// Serialized Variables
	[SerializeField] private Color colorInactive = new Color(1f,1f,1f,.12f);
	
	/*+++++ Private Variables +++++*/
	private Button button;
	private Text text;
	
	private Color colorActive;

	#endregion
	
	#region Unity Delegates
	
	void Awake()
	{
		button = GetComponent<Button>();
		text = GetComponentInChildren<Text>();
		// The text color at wake-up is taken as the active color.
		colorActive = text.color;
	}
	
	void Update()
	{
	if(button.interactable)
		{
		text.color = colorActive;
		}
		
	else	
		{
		text.color = colorInactive;
		}
	
	}
	
	#endregion
}
