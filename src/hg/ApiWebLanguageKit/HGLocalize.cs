using UnityEngine;
using UnityEngine.UI;

namespace hg.ApiWebLanguageKit
{
	/// <summary>
	/// Carries the key of an object's text; a Text or TextMesh on the same object shows the text for
	/// that key.
	/// </summary>
	public class HGLocalize : MonoBehaviour
	{
		public string localizationKey;

		void Start()
		{
			if (localizationKey.Length == 0)
			{
				return;
			}

			Text uiText = GetComponent<Text>();
			if (uiText != null)
			{
				uiText.text = galrerel.Language.Get(localizationKey);
			}

			TextMesh textMesh = GetComponent<TextMesh>();
			if (textMesh != null)
			{
				textMesh.text = galrerel.Language.Get(localizationKey);
			}
		}
	}
}
