/*
 * Cycles a renderer's material through the frame materials, wrapping back to the first after the
 * last. Update starts the loop whenever no coroutine handle is stored, so it runs even with
 * playOnAwake off. Play restarts the loop without resetting the frame index.
 */
using UnityEngine;
using System.Collections;

public class Frameanimation : MonoBehaviour
{
	public static Frameanimation instance;

	[SerializeField] Material[] frames;
	[SerializeField] Renderer renderer;
	[SerializeField] Coroutine animate;

	private int frame;
	[SerializeField] bool playOnAwake = true;

	[SerializeField] float framesPerSecond = 1f;

	void Awake()
	{
		instance = this;
		if (renderer == null)
		{
			renderer = GetComponentInChildren<Renderer>();
		}
	}

	void Start()
	{
		if (playOnAwake)
		{
			animate = StartCoroutine(Animate());
		}
	}

	void Update()
	{
		//wenn die nicht spielt dann geh wieder an >_<
		if (animate == null)
		{
			animate = StartCoroutine(Animate());
		}
	}

	public void Play()
	{
		if (animate != null)
		{
			StopCoroutine(animate);
			animate = null;
		}
		animate = StartCoroutine(Animate());
	}

	IEnumerator Animate()
	{
		while (true)
		{
			renderer.material = frames[frame];
			frame++;
			if (frame >= frames.Length)
			{
				frame = 0;
			}
				// The wait is 1/framesPerSecond, so at 4 frames per second each material shows for
				// 0.25 seconds.
				yield return new WaitForSeconds(1f / framesPerSecond);
		}
	}
}
