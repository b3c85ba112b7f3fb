/*
 * Yaws the object while the mouse is within Boundary pixels of the left or right screen edge,
 * clamping the yaw to about ±4 degrees.
 */
using System;
using UnityEngine;

[Serializable]
public class EdgeRotator : UnityEngine.MonoBehaviour
{
    public int Boundary;
    public float speed;
    /// <summary>
    /// Screen size is sampled once in Start, so a later resize is not seen.
    /// </summary>
    private int theScreenWidth;
    private int theScreenHeight;
    
    public EdgeRotator()
    {
        this.Boundary = 500;
        this.speed = 1f;
    }
    
    public virtual void Start()
    {
        this.theScreenWidth = UnityEngine.Screen.width;
        this.theScreenHeight = UnityEngine.Screen.height;
    }
    
    public virtual void Update()
    {
        if (UnityEngine.Input.mousePosition.x > this.theScreenWidth - this.Boundary)
        {
            float angle = this.transform.rotation.eulerAngles.y + (this.speed * UnityEngine.Time.deltaTime);
            Quaternion rotation = this.transform.rotation;
            Vector3 angles = rotation.eulerAngles;
            angles.y = angle;
            rotation.eulerAngles = angles;
            this.transform.rotation = rotation;
            // Euler y is reported in 0–360, so a right turn past 4 snaps back to 4 (3.9 + 0.2 =
            // 4.1 → 4). Values above 300 are the wrapped negative side and are left alone.
            if (this.transform.rotation.eulerAngles.y > 4f && this.transform.rotation.eulerAngles.y < 300f)
            {
                Quaternion clamped = this.transform.rotation;
                Vector3 clampedAngles = clamped.eulerAngles;
                clampedAngles.y = 4f;
                clamped.eulerAngles = clampedAngles;
                this.transform.rotation = clamped;
            }
        }
        // With the default Boundary of 500 on a screen narrower than 1000 pixels, both zones
        // overlap, and both branches run in one frame with opposite steps.
        if (UnityEngine.Input.mousePosition.x < 0 + this.Boundary)
        {
            float angle = this.transform.rotation.eulerAngles.y - (this.speed * UnityEngine.Time.deltaTime);
            Quaternion rotation = this.transform.rotation;
            Vector3 angles = rotation.eulerAngles;
            angles.y = angle;
            rotation.eulerAngles = angles;
            this.transform.rotation = rotation;
            // A left turn wraps below 0 to near 360, so anything from 300 to 356 snaps to 356,
            // which is −4 degrees.
            if (this.transform.rotation.eulerAngles.y < 356f && this.transform.rotation.eulerAngles.y > 300f)
            {
                Quaternion clamped = this.transform.rotation;
                Vector3 clampedAngles = clamped.eulerAngles;
                clampedAngles.y = 356f;
                clamped.eulerAngles = clampedAngles;
                this.transform.rotation = clamped;
            }
        }
    }
    
}
