/*
 * Each frame moves the object along its local z by the device's x tilt, scaled by frame time and
 * speed (10 by default).
 */
using UnityEngine;

[System.Serializable]
public class Accel : MonoBehaviour {
	public float speed;
	public Accel() {
		speed = 10;
	}
	public virtual void Update () {
		Vector3 dir = Vector3.zero;
		dir.z = Input.acceleration.x;
		if (dir.sqrMagnitude > 1)
			dir.Normalize();
		dir *= Time.deltaTime;
		dir.x = Mathf.Clamp( dir.x , -4.5f, 4.5f);
		transform.Translate(dir * speed);
	}
}
