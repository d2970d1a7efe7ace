using System;
using UnityEngine;

/// <summary>
/// Places the camera distance behind the target on z, on the target's x, at a fixed world height.
/// </summary>
[Serializable]
public class cameraFollowSanta : MonoBehaviour {
	
	// distance is how far the camera stays behind the target.
	public float distance;
	
	// height is how high the camera is above the height of our target.
	public float height;
	
	public GameObject target;

	/// <summary>
	/// Found once by the Player tag. After a crash destroys the player, Update returns early.
	/// </summary>
	public void Start() {
	   target = GameObject.FindWithTag("Player");
		
    }
	
	public void Update() {
		// If we don't have a target for some reason, exit before doing anything else.
		if(!target)
			return;
			
		// Get the current Y rotation of the target we're following.
		float wantedRotationAngle = target.transform.eulerAngles.y;
		
		// Get the height we want the camera to be, which is based on the target's height.
		float wantedHeight = target.transform.position.y + height;
		
		// Get the current rotation of the camera.
		float currentRotationAngle = transform.eulerAngles.y;
		
		// Get the current height of the camera.
		float currentHeight = transform.position.y;
		
		// Lets set the current z position to be back the correct distance from the target.
		float currentDistance = target.transform.position.z - distance;
		float yParam;

        transform.position = new Vector3(transform.position.x, transform.position.y, currentDistance);

		
		// And then use that same height for the current camera height.
        yParam = height;
      // height is used as an absolute y, not added to the target's: height 8 keeps the camera at y
      // 8.
      transform.position = new Vector3(transform.position.x,yParam, transform.position.z);

		float xPos = target.transform.position.x;


        transform.position = new Vector3(xPos, transform.position.y, transform.position.z);
	}

    public void Main()
    {
    }
    }
