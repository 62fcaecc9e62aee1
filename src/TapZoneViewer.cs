using UnityEngine;

public class TapZoneViewer : MonoBehaviour 
{
    // reference of MeshRederer. Plane for tap coins.
    private MeshRenderer render;

    [HideInInspector]
    public bool IsTouch = false;
    private float startViewerTime;

    void Start()
    {
        render = gameObject.GetComponent<MeshRenderer>();
    }

    void Update()
    {
        // Blinks the zone, switching visibility once per second, while it is not being touched.
        if(!IsTouch && startViewerTime + 1.0f <= Time.time)
        {
            render.enabled = !render.enabled;
            startViewerTime = Time.time;
        }
    }

    /// <summary>
    /// Set On and Off Touch.
    /// </summary>
    /// <param name="enable">Touch ON/OFF.</param>
    public void SetTouch(bool enable)
    {
        // Hiding sets IsTouch so the blink stops; showing restarts the one-second timer from now.
        if(!enable)
        {
            render.enabled = false;
            IsTouch = true;
        }
        else
        {
            startViewerTime = Time.time;
            IsTouch = false;
        }
    }
}
