/*
 * Throttles child particle systems against the main camera. Every half second a coroutine measures
 * the distance from the object's starting position to the camera. Beyond 8 units it stops the
 * systems and turns emission off. Within that range it divides each system's baseline emission
 * rate by the distance once past 4 units. If checkCamFrustrum is set, the systems also stop and
 * play as the object leaves and enters view.
 */
using UnityEngine;
using System.Collections;

public class ParticleController : MonoBehaviour
{
    [SerializeField]
    private bool checkDistance = true;
    [SerializeField]
    private bool checkCamFrustrum = true;

    private bool isActive = true;
    private ParticleSystem[] particles;
    /// <summary>
    /// Baseline rates captured in Awake, index-aligned with particles.
    /// </summary>
    private float[] emissionRates;


    Vector3 pos;

    void Awake()
    {
        particles = GetComponentsInChildren<ParticleSystem>();


        emissionRates = new float[particles.Length];

        for (int i = 0; i < particles.Length; i++)
        {
            emissionRates[i] = particles[i].emissionRate;
        }

        // The first check runs 0.5 s later, after Start has recorded pos.
        StartCoroutine(UpdateParticles());
    }

    void Start()
    {
        // Recorded once, so distances stay measured from here even if the object moves later.
        pos = transform.position;
    }

    void OnBecameVisible()
    {
        // Unity sends these visibility messages only to objects with a Renderer.
        if (!checkCamFrustrum) { return; }

           for(int i = 0; i < particles.Length; i++) {
            particles[i].Play();
        }
    }

    void OnBecameInvisible()
    {
        if (!checkCamFrustrum) { return; }

        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Stop();
        }
    }

    IEnumerator UpdateParticles()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);

            if (checkDistance && Camera.main != null)
            {
                float distance = Vector3.Distance(pos, Camera.main.transform.position);

                if (distance > 8) //cull
                {
                    // isActive makes the stop and the restart happen once per crossing of 8 units
                    // instead of on every tick; a distance of exactly 8 counts as in range.
                    if (isActive)
                    {
                        for (int i = 0; i < particles.Length; i++)
                        {
                            particles[i].Stop();
                            particles[i].enableEmission = false;
                        }

                        isActive = false;
                    }
                }
                else
                {
                    if (!isActive)
                    {
                        for (int i = 0; i < particles.Length; i++)
                        {
                            particles[i].Play();
                            particles[i].enableEmission = true;
                        }
                        isActive = true;
                    }

                    for (int i = 0; i < particles.Length; i++)
                    {
                        if (distance > 4)
                        {
                            // For example, a base rate of 40 gives 8 at distance 5 and 5 at
                            // distance 8. At 4 or less the full base rate is restored, so the rate
                            // jumps from about a quarter to full at 4.
                            particles[i].emissionRate = (emissionRates[i] / distance);
                        }
                        else
                        {
                            particles[i].emissionRate = emissionRates[i];
                        }
                    }
                }
            }
        }
    }
}
