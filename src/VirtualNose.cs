using UnityEngine;

/// <summary>
/// With this attribute, Awake also runs in the editor. SettingsController.instance must therefore
/// exist there too, or Awake throws.
/// </summary>
[ExecuteInEditMode]
public class VirtualNose : MonoBehaviour
{
	/// <summary>
	/// A negative separation swaps the two noses across the centre line, because left gets -x and
	/// right gets +x.
	/// </summary>
	[SerializeField][Range(-0.5f, 0.5f)]
	float noseSeperation;

	[Range(-0.5f, 0.5f)]
	[SerializeField]
	float noseHeight;

	/// <summary>
	/// The lower bound is written as -0f, so the slider allows 0 to 2. A scale of 0 hides that
	/// axis.
	/// </summary>
	[Range(-0f, 2.0f)]
	[SerializeField]
	float noseScaleX;
	
	[SerializeField]
	[Range(-0f, 2.0f)]
	float noseScaleY;

	[Range(-0.2f, 0.2f)]
	[SerializeField]
	float noseSomething;

	[SerializeField]
	GameObject noseLeft;
	
	[SerializeField]
	GameObject noseRight;

	Transform noseLeftTransform;
	Transform noseRightTransform;
	[SerializeField]
	bool useNose = true;

	void Awake()
	{
		// Outside cardboard mode the whole object is turned off. Inside it, the user's
		// virtual-nose setting decides. Only at play time: turned off in the editor, the object
		// would be saved inactive and this Awake would never run in play.
		if(Application.isPlaying)
		{
			if(SettingsController.instance.cardboardMode)
				gameObject.SetActive(SettingsController.instance.useVirtualNose);
			else
				gameObject.SetActive(false);
		}
		UpdateNose();

	}

	void Update()
	{
	}

	void UpdateNose()
	{
		// If either nose is unassigned, nothing is placed or scaled.
		if(noseLeft == null || noseRight == null)
			return;

		if(SettingsController.instance.cardboardMode)
		{
			useNose = SettingsController.instance.useVirtualNose;
			noseLeft.SetActive(useNose);
			noseRight.SetActive(useNose);
		}
		else
		{
			noseLeft.SetActive(false);
			noseRight.SetActive(false);
		}

		noseLeftTransform = noseLeft.transform;
		noseRightTransform = noseRight.transform;

		// The nose sits at a mirrored offset. For example, with separation 0.1 and height -0.2,
		// left is (-0.1, -0.2, 0) and right is (0.1, -0.2, 0).
		noseLeftTransform.localPosition = Vector3.left * noseSeperation + Vector3.up * noseHeight;
		noseRightTransform.localPosition = Vector3.right * noseSeperation + Vector3.up * noseHeight;

		// The negative X mirrors the left nose. A Z scale of 0 flattens both onto their plane.
		noseLeftTransform.localScale = new Vector3(-noseScaleX, noseScaleY, 0f);
		noseRightTransform.localScale = new Vector3(noseScaleX, noseScaleY, 0f);
	}
}
