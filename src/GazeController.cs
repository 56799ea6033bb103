/*
 * Casts a ray along the Cardboard head's gaze every 0.05 seconds and places the crosshair and the
 * hover and click particle systems at the hit point, scaled with distance. It tells an
 * interactable FocusItem that it is being looked at. Update picks the ray length each frame from
 * popup state or the waypoint controller, while canGaze and blockGaze decide whether rays are
 * cast.
 */
using UnityEngine;
using System.Collections;

public class GazeController : MonoBehaviour {

    public static GazeController instance;

    private CardboardHead head;

    [SerializeField]
    private ParticleSystem partSys;
    [SerializeField]
    private ParticleSystem partClick;
    [SerializeField]
    private GameObject crosshair;

    public bool popupExists;
    public bool blockGaze = false;

    [SerializeField]
    private bool forceGaze = false;
    public bool canShowText;
    /// <summary>
    /// Overwritten every frame in Update, so the inspector value only matters before the first
    /// Update.
    /// </summary>
    [SerializeField]
    private float raycastLength = 6.0f;
    [SerializeField]
    private float raycastLengthPopup = 0.4f;
    [SerializeField]
    private float crosshairSize = 0.025f;
	private	bool canGaze = true;
    public bool CanGaze{
	 get{return canGaze;}
	private set	{canGaze = value;}
	}

    private GameObject particles, particlesClick;
    private FocusItem fi;
    private DungeonWaypointController dwc;

    private bool playHintSound;

	void Start()
	{
        if(dwc == null)
        {
            dwc = FindObjectOfType<DungeonWaypointController>();
        }
        head = FindObjectOfType<CardboardHead>();
        particles = partSys.gameObject;
        particlesClick = partClick.gameObject;
        StartCoroutine(GazeUpdate());

		// Starts the crosshair 20 units along the forward direction; the gaze loop moves it to 0.7
		// units whenever a ray hits.
		crosshair.transform.localPosition = transform.forward*20;

        // ForceGaze re-enables gazing after 1.5 seconds, even if blockGaze was set.
        if (forceGaze)
        {
            StartCoroutine(ForceGaze());
        }
	}

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (popupExists)
        {
            raycastLength = raycastLengthPopup;
        }
        else if (dwc != null)
        {
            raycastLength = dwc.GetWaypointRaycastLength();
        }
        else
        {
            raycastLength = 6.0f;
        }
    }
	
	IEnumerator GazeUpdate()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.05f);
            // Emission is zeroed every tick and only turned back on below, so hover particles
            // appear only while an unblocked FocusItem is hit.
            partSys.emissionRate = 0;
			
			RaycastHit hit;
            if (canGaze && Physics.Raycast(head.Gaze, out hit, raycastLength))
			{
                crosshair.transform.position = transform.position + transform.forward * 0.7f;
                particles.transform.position = hit.point - transform.forward * 0.05f;
                
                // Sizes grow linearly with distance: a hit 2 units away gives a hover scale of 1,
                // start size 0.1 and start speed -0.5, and a click scale of 0.3, start size 0.3
                // and start speed 0.5.
                particles.transform.localScale = Vector3.one * (0.5f * hit.distance);
                partSys.startSize = 0.05f * hit.distance;
                partSys.startSpeed = -0.25f * hit.distance;

                particlesClick.transform.position = hit.point - transform.forward * 0.05f;
                partClick.startSize = 0.15f * hit.distance;
                partClick.startSpeed = 0.25f * hit.distance;
                partClick.transform.localScale = Vector3.one * (0.15f * hit.distance);
                if (hit.collider != null)
                {
                    fi = hit.collider.GetComponent<FocusItem>();
                    if(fi!=null)
                    {
                        if (!fi.blockInteraction)
                        {
                            partSys.emissionRate = 20;
                            // DontRequireReceiver lets FocusItems without an IsLookedAt method
                            // ignore the message without an error.
                            fi.SendMessage("IsLookedAt",SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
			}
		}
	}

	public void EmitClickParticles() {
		partClick.Emit(30);
	}

	/// <summary>
	/// Sets whether the GameObject can Gaze or not.
	/// Gazing can still be blocked with blockGaze.
	/// </summary>
	/// <param name="_gaze">If set to <c>true</c> gaze.</param>
	public void SetCanGaze(bool _gaze)
	{
		// Enabling is refused while blockGaze is set; disabling always succeeds.
		if(_gaze)
		{
			if(!blockGaze)
				canGaze = true;
		}
		else
		{
			canGaze = false;
		}
	}

    IEnumerator ForceGaze()
    {
        yield return new WaitForSeconds(1.5f);
        blockGaze = false;
        canGaze = true;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawLine(transform.position, transform.position + transform.forward * raycastLength);
    }

}
