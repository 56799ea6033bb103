using UnityEngine;

// It calculates frames/second over each updateInterval,
// so the value does not keep changing wildly.

// It is also fairly accurate at very low FPS counts (<10).
// We do this not by simply counting frames per interval, but
// by accumulating FPS for each frame. This way we end up with
// correct overall FPS even if the interval renders something like
// 5.5 frames.

public class FpsDisplay : MonoBehaviour
{
    public float updateInterval = 0.5f;

    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    int fps = 0;
    void Start()
    {
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Each frame adds its instant FPS, scaled by timeScale, and the interval average is taken
        // from these; for example 5 frames at 20 FPS give 100 / 5 = 20.
        // A paused frame (time scale 0) has no delta and is left out.
        if (Time.deltaTime > 0)
        {
            accum += Time.timeScale / Time.deltaTime;
            ++frames;
        }

        // Interval ended - store fps and start new interval
        if (timeleft <= 0.0)
        {
            // The display changes only once per interval, every 0.5 seconds by default.
            fps = Mathf.RoundToInt(accum / frames);
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }

    public int GetFps()
    {
        return fps;
    }
}
