using UnityEngine;

/// <summary>
/// Holds the device's acceleration as of the last OnUpdate. TiltCSharp calls OnUpdate every physics
/// step before it reads Acceleration.
/// </summary>
public static class AccelerationHelper
{
	public static Vector3 Acceleration;

	public static void OnUpdate()
	{
		Acceleration = Input.acceleration;
	}
}
