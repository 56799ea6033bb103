/*
 * When a collider enters this trigger, it activates an assigned or child object and calls Activate
 * on each listed UseableObject; a SINGLE trigger fires only once.
 */
using UnityEngine;

public class EventTrigger : MonoBehaviour {

    [SerializeField]
    private EventTriggerType eventType;

    [Tooltip("Only Enter is implemented at the moment")]
    [SerializeField]
    private EventTriggerTime eventTime;

    [SerializeField]
    private GameObject eventObject;

    [SerializeField]
    [Header("Add switches, chests, ....")]
    private UseableObject[] usableObjects;

    public bool activated;

	void Awake () {
        // Falls back to the first child when no object is assigned; with no children it stays null
        // and only the usable objects are called.
        if (eventObject == null && transform.childCount > 0)
        {
            eventObject = transform.GetChild(0).gameObject;
        }
	}

    void OnTriggerEnter(Collider other)
    {
        // Any entering collider counts; other eventTime values do nothing.
        if (eventTime == EventTriggerTime.ENTER)
        {
            if (eventObject != null)
            {
                eventObject.SetActive(true);
            }

            // Call event function for each of the attached classes
            for (int i = 0; i < usableObjects.Length; i++)
            {
                usableObjects[i].Activate();
            }

            // SINGLE disables the collider so later entries do not fire again.
            if (eventType == EventTriggerType.SINGLE)
            {
                activated = true;
                GetComponent<Collider>().enabled = false;
            }
        }
    }
}
