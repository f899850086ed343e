using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the average frame rate over each interval, scaled by timeScale.
/// </summary>
public class FPS_CSharp : MonoBehaviour
{
    public static FPS_CSharp instance;
    public float fps_updateInterval = 0.2f;
    private float fps_accum = 0;
    private float fps_frames = 0;
    public float frameRate = 0;
    private float fps_timeleft;
    public Text txt;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (txt == null)
        {
            txt = GetComponent<Text>();
        }
        fps_timeleft = fps_updateInterval;
    }

    void Update()
    {
        fps_timeleft -= Time.deltaTime;
        // With timeScale 1 and 20 ms frames this adds 50 per frame; the interval's total is
        // divided by the frame count. A paused frame (no delta time) adds 0.
        fps_accum += Time.deltaTime > 0 ? Time.timeScale / Time.deltaTime : 0;
        ++fps_frames;
        if (fps_timeleft <= 0.0)
        {
            frameRate = Mathf.Floor(fps_accum / fps_frames);
            // update the string
            if (txt != null)
            {
                txt.text = "FPS - " + frameRate;
            }

            fps_timeleft = fps_updateInterval;
            fps_accum = 0.0f;
            fps_frames = 0.0f;
        }
    }
}
