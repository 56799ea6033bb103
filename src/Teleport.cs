using UnityEngine;

[RequireComponent(typeof(Collider))]
public class Teleport : MonoBehaviour
{
    private Vector3 startingPosition;

    private void Start()
    {
        this.startingPosition = transform.localPosition;
        SetGazedAt(false);
    }

    public void SetGazedAt(bool gazedAt)
    {
        // Reading .material makes a per-object copy of the material, so the colour change affects
        // only this renderer.
        GetComponent<Renderer>().material.color =
          gazedAt ? Color.green : Color.red;
    }

    public void Reset()
    {
        this.transform.localPosition = this.startingPosition;
    }

    public void ToggleVRMode()
    {
        Cardboard.SDK.VRModeEnabled = !Cardboard.SDK.VRModeEnabled;
    }

    /// <summary>
    /// Place the object at a random point around the viewer.
    /// </summary>
    public void TeleportRandomly()
    {
        // Pick a random direction on the unit sphere.
        Vector3 direction = Random.onUnitSphere;

        // Raise y to be within [0.5, 1.0] to prevent the object from spawning too close to the
        // ground.
        direction.y = Mathf.Clamp(direction.y, 0.5f, 1f);

        // Set the object's distance from the user to be between 1.5 and 3.5 meters.
        float distance = 2 * Random.value + 1.5f;

        // Example: direction.y 0.7 and Random.value 0.5 give distance 2.5, so y becomes 1.75. The
        // clamp leaves the direction no longer of unit length, so the true distance can be more
        // than 3.5.
        transform.localPosition = direction * distance;
    }
}
