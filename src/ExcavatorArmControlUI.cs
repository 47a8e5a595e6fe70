/*
 * Rotates an excavator's boom, stick and bucket about their local Y axes while UI buttons are
 * held. Each button's press and release calls a Start or Stop method that sets a flag. Update
 * reads those flags every frame and turns each part at its speed until its signed angle reaches a
 * limit.
 */
using UnityEngine;

public class ExcavatorArmControlUI : MonoBehaviour
{
    [Header("Assign Parts")]
    public Transform boom;
    public Transform stick;
    public Transform bucket;

    [Header("Rotation Speed (degrees/sec)")]
    public float boomSpeed = 30f;
    public float stickSpeed = 30f;
    public float bucketSpeed = 30f;

    [Header("Boom Rotation Limit (Y Axis)")]
    public float boomMinY = -30f;
    public float boomMaxY = 5f;

    [Header("Stick Rotation Limit (Y Axis)")]
    public float stickMinY = -45f;
    public float stickMaxY = 30f;

    [Header("Bucket Rotation Limit (Y Axis)")]
    public float bucketMinY = -70f;
    public float bucketMaxY = 40f;

    /// <summary>
    /// These hold flags are set by the UI events below. Both flags of a pair can be true at once,
    /// and then Update favours the first one (up or curl).
    /// </summary>
    private bool boomUp = false, boomDown = false;
    private bool stickUp = false, stickDown = false;
    private bool bucketCurl = false, bucketOpen = false;

    void Update()
    {
        float deltaTime = Time.deltaTime;

        // Boom
        if (boom != null)
        {
            float currentBoomY = NormalizeAngle(boom.localEulerAngles.y);
            // The limit is checked before rotating, so a part can pass its limit by one frame's
            // step. At 30°/s and 60 fps, a boom at -29.8 still moves to -30.3 and then stops.
            if (boomUp && currentBoomY > boomMinY)
                boom.Rotate(0, -boomSpeed * deltaTime, 0, Space.Self);
            else if (boomDown && currentBoomY < boomMaxY)
                boom.Rotate(0, boomSpeed * deltaTime, 0, Space.Self);
        }

        // Stick
        if (stick != null)
        {
            float currentStickY = NormalizeAngle(stick.localEulerAngles.y);
            if (stickUp && currentStickY > stickMinY)
                stick.Rotate(0, -stickSpeed * deltaTime, 0, Space.Self);
            else if (stickDown && currentStickY < stickMaxY)
                stick.Rotate(0, stickSpeed * deltaTime, 0, Space.Self);
        }

        // Bucket
        if (bucket != null)
        {
            float currentBucketY = NormalizeAngle(bucket.localEulerAngles.y);
            if (bucketCurl && currentBucketY > bucketMinY)
                bucket.Rotate(0, -bucketSpeed * deltaTime, 0, Space.Self);
            else if (bucketOpen && currentBucketY < bucketMaxY)
                bucket.Rotate(0, bucketSpeed * deltaTime, 0, Space.Self);
        }
    }

    /// <summary>
    /// Unity reports localEulerAngles in the range 0 to 360, so this maps them to a signed range
    /// and the limits compare correctly; 330 becomes -30, while 20 stays 20.
    /// </summary>
    float NormalizeAngle(float angle)
    {
        if (angle > 180) angle -= 360f;
        return angle;
    }

    // === UI Hold Events ===

    public void BoomUpStart() => boomUp = true;
    public void BoomUpStop() => boomUp = false;

    public void BoomDownStart() => boomDown = true;
    public void BoomDownStop() => boomDown = false;

    public void StickUpStart() => stickUp = true;
    public void StickUpStop() => stickUp = false;

    public void StickDownStart() => stickDown = true;
    public void StickDownStop() => stickDown = false;

    public void BucketCurlStart() => bucketCurl = true;
    public void BucketCurlStop() => bucketCurl = false;

    public void BucketOpenStart() => bucketOpen = true;
    public void BucketOpenStop() => bucketOpen = false;
}
