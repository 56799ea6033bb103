using UnityEngine;

public class Player : MonoBehaviour
{
	// ---------- Variables ---------- //

	public static Player instance;

	// Components

	[SerializeField] private GameObject inventory;
	[SerializeField] private Animator inventoryTrigger;
	private bool shake;
	private Coroutine shakeRoutine;
	private Vector3 startPosition = Vector3.zero;
	private Vector3 shakePosition;
	private InventoryController ic;
	[SerializeField] private float inventoryMoveUpWaitTime = 0.15f; // How long the player has to keep their head up to toggle the inventory.
	private float inventoryTimer;
	private GazeController gc;



	// ---------- Components ---------- //

	void Awake()
	{
		instance = this;
		ic = FindObjectOfType<InventoryController>();
		gc = FindObjectOfType<GazeController>();
	}


	// ---------- Core ---------- //

	void Update()
	{
		if (shake)
		{
			// Lerp factor is frame-time times 20, so the view sits near the start position and
			// only moves part way towards the shake offset.
			transform.localPosition = Vector3.Lerp(startPosition, shakePosition, Time.deltaTime * 20);
		}
		else
		{
			transform.localPosition = startPosition;
		}

		// Pitch from eulerAngles runs 0 to 360, so looking down gives small positive values and
		// looking up wraps to near 360, which never passes this check.
		if (transform.localRotation.eulerAngles.x < 20)
		{
			if (ic.inventory)
			{
				ic.HideInventoryHUD();
			}
		}
		else if (transform.localRotation.eulerAngles.x > 42 && transform.localRotation.eulerAngles.x < 55)
		{
			// The timer keeps counting only while the head stays in the 42 to 55 band; outside the
			// band it is not reset here.
			inventoryTimer += Time.deltaTime;

			// New condition to stop taking inventory down.
			if (!ic.inventory && inventoryTimer > inventoryMoveUpWaitTime && gc.CanGaze)
			{
				if (inventoryTrigger != null)
				{
					inventoryTrigger.SetBool("MoveUp", true);
				}
				inventoryTimer = 0;
			}
		}

		// Hide inventory if HUD pushed back.
		if (transform.localRotation.eulerAngles.x < 35 || ic.inventory)
		{
			if (inventoryTrigger != null)
			{
				inventoryTrigger.SetBool("MoveUp", false);
				inventoryTimer = 0;
			}
		}
	}


	// ---------- Methods ---------- //

	/// <summary>
	/// Make the player shake for a shake length. This is basically the on-screen effect.
	/// </summary>
	public void ShakePlayer()
	{
		// A new shake replaces one still running, so only the latest clears shake.
		if (shakeRoutine != null)
		{
			StopCoroutine(shakeRoutine);
		}
		shakeRoutine = StartCoroutine(ShakeCamera(3));
		shake = true;
	}


	/// <summary>
	/// On-screen player shake effect.
	/// </summary>
	/// <param name="shakeLength">Length of the shake.</param>
	private System.Collections.IEnumerator ShakeCamera(int shakeLength)
	{
		for (int i = 0; i < shakeLength; i++)
		{
			shakePosition = startPosition + transform.right * Random.value * 0.2f;
			yield return new WaitForSeconds(0.5f);
		}

		shake = false;
	}

	/// <summary>
	/// Toggle whether the inventory is visible or not.
	/// </summary>
	public void ToggleInventory(bool _active)
	{
		if (inventory != null)
		{
			inventory.SetActive(_active);
			if (_active)
			{
				Vector3 euler = inventory.transform.rotation.eulerAngles;
				// Keeps the panel's own pitch and roll and copies only the player's yaw, so it
				// turns to face the player horizontally.
				inventory.transform.rotation = Quaternion.Euler(new Vector3(euler.x, transform.rotation.eulerAngles.y, euler.z));
			}
		}
	}
}
