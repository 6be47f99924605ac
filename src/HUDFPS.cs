using System;
using UnityEngine;
using UnityEngine.UI;

public class HUDFPS : MonoBehaviour
{

    // Attach this to a UI Text to make a frames/second indicator.
    //
    // It calculates frames/second over each updateInterval,
    // so the display does not keep changing wildly.
    //
    // It is also fairly accurate at very low FPS counts (<10).
    // We do this not by simply counting frames per interval, but
    // by accumulating FPS for each frame. This way we end up with
    // correct overall FPS even if the interval renders something like
    // 5.5 frames.

    public float updateInterval = 0.5f;

    private float accum = 0f; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    private Text fpsText;
    void Start()
    {
        fpsText = gameObject.GetComponent<Text>();
        if (!fpsText)
        {
            Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds this frame's instantaneous FPS (timeScale / deltaTime), not a frame count. With
        // timeScale 0 it adds nothing, so the average falls toward 0 while paused.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            // Frames at 0.02 s and 0.04 s accumulate 50 + 25, giving an average of 37.50.
            fpsText.text = String.Format("{0:F2} FPS", fps);
            // Colour bands are red below 10, yellow from 10 to below 30, and green from 30 up.
            if (fps < 10)
                fpsText.color = Color.red;
            else
            {
                if (fps < 30) fpsText.color = Color.yellow;
                else fpsText.color = Color.green;
            }

            // This restarts the full interval rather than carrying over the overshoot, so each
            // interval can run slightly past updateInterval.
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
