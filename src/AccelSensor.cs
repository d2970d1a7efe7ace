/*
 * Turns the object about its y axis from the device's sideways tilt. It smooths the reading and
 * maps it onto an angle up to maxTargetAngle.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
[Serializable]
public class AccelSensor : MonoBehaviour
{
    public float maxTargetAngle = 90;
    public float maxTiltDeviceAngle = 0.9f;
    public float falloffAngle = 3;
    public float lerpSpeed = 3;
    private float outputLerp;
    public float deadzone = 0.1f;

    public float inputX;

    public virtual void  Start()
    {
        Input.compensateSensors = true;
    }

    public virtual void  Update()
    {
        inputX = Input.acceleration.normalized.x;
        // Update returns without turning while there is no tilt.
        if (inputX == 0)
            return;

        float accelerationX = Mathf.Clamp(Input.acceleration.x, -maxTiltDeviceAngle, maxTiltDeviceAngle);
        // Tilt past the deadzone is scaled to 0..1 and raised to falloffAngle. With the defaults
        // and x 0.5, 0.4/0.8 = 0.5, cubed 0.125, times 0.9 is 0.1125.
        float falloffX = Mathf.Pow(Mathf.Clamp(Mathf.Abs(accelerationX) - deadzone, 0, maxTiltDeviceAngle) / (maxTiltDeviceAngle - deadzone), falloffAngle) * maxTiltDeviceAngle;
        // Since x never exceeds maxTiltDeviceAngle in size, this ratio clamps to plus or minus
        // one, keeping only the tilt's sign.
        float output = Mathf.Clamp(maxTiltDeviceAngle / accelerationX, -1, 1) * falloffX;
        outputLerp = Mathf.Lerp(outputLerp, output, lerpSpeed * Time.deltaTime);
        float targetAngle = outputLerp / maxTiltDeviceAngle * maxTargetAngle;
        Vector3 angles = transform.eulerAngles;
        angles.y = targetAngle;
        transform.eulerAngles = angles;
    }

    public virtual void  Main()
    {
    }
}
