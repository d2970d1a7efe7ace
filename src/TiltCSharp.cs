/*
 * Reads the device's x acceleration each physics step, applies a dead zone, then clamps and
 * smooths the reading. The result turns the object about y by up to 45 degrees either way. The
 * dead-zoned reading is also shared through the static iPhoneTILT.
 */
using UnityEngine;

public class TiltCSharp : MonoBehaviour
{

	public float iPhoneTiltClamped;
	public float iPhoneTiltSmoothed;
	public float iPhoneTiltNormalised;
	public float iPhoneTiltSmoothing = 5.0f;
	public float TiltLimit = 1.0f;
	float TiltLowerLimit = -1.0f;

	public static float iPhoneTILT = 0;

	void FixedUpdate()
		{
			AccelerationHelper.OnUpdate();
			iPhoneTILT = -AccelerationHelper.Acceleration.x;
			// Readings within 0.1 of zero on either side become 0, so a nearly level device gives
			// no turn.
			if (iPhoneTILT > 0 && iPhoneTILT <= 0.1f)
			{
				iPhoneTILT = 0;
			}

			if (iPhoneTILT < 0 && iPhoneTILT >= -0.1f)
			{
				iPhoneTILT = 0;
			}

			TiltLowerLimit = -TiltLimit;

			iPhoneTiltClamped = Mathf.Clamp(iPhoneTILT, TiltLowerLimit, TiltLimit);

			// Mathf.SmoothStep clamps its last argument to 0–1. A smoothing of 0 would never move
			// the value.
			iPhoneTiltSmoothed = Mathf.SmoothStep(iPhoneTiltSmoothed, iPhoneTiltClamped, iPhoneTiltSmoothing * Time.deltaTime);

			// Dividing by TiltLimit maps the clamped range to -1 to 1: with a limit of 1 and a
			// smoothed value of 0.5, the yaw set below is -22.5 degrees.
			iPhoneTiltNormalised = iPhoneTiltSmoothed * (1.0f / TiltLimit);

			Vector3 correctEulerAngles = transform.localEulerAngles;

			correctEulerAngles.y = -iPhoneTiltNormalised * 45;
			transform.localEulerAngles = correctEulerAngles;

		}
}
