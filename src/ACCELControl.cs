/*
 * Moves the object sideways each frame by the iPhone accelerometer's tilt angle atan(y/z), scaled
 * by frame time and objectSpeed, then clamps its world x into xRestriction.
 */
using UnityEngine;
using System;

[Serializable]
public class ACCELControl : MonoBehaviour {
	public float objectSpeed;
	
	public Vector2 xRestriction;
	public Vector2 yRestriction;
	
	public bool xInvert = false;
	public bool yInvert = false;
	
	private Vector3 startForce;
	
	private Vector3 newDir;
	private Vector3 restrictedPos;
	
	private Transform movingObject;
	
	private float initUpDown;


	public virtual void Start () {
		movingObject = transform;
		startForce = iPhoneInput.acceleration;
		initUpDown = Mathf.Atan (startForce.x / startForce.z);
		if (startForce.z >= 0) initUpDown += Mathf.PI;
    }
	
	public virtual void Update () {
        Vector3 acceleration = iPhoneInput.acceleration;
        // Nudging a zero z keeps the atan division finite.
        if (acceleration.z == 0) acceleration.z = 0.0001f;
		
		float newUpDown = Mathf.Atan (acceleration.y / acceleration.z);
		// Negating when z is positive makes the result's sign the opposite of y's, whichever way z
		// points.
		if (acceleration.z > 0) newUpDown *= -1;
        float xMove = newUpDown;
		
		if (yInvert) xMove *= -1;
		
		
		newDir.x = xMove;
		
		newDir = Time.deltaTime * newDir;
		
		transform.Translate (newDir * objectSpeed);
		
		restrictedPos = movingObject.position;
		// xRestriction.x is the lower and xRestriction.y the upper bound on world x.
		restrictedPos.x = Mathf.Clamp (movingObject.position.x, xRestriction.x, xRestriction.y);
		movingObject.position = restrictedPos;
	}
}
