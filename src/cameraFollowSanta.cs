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
			
		// Lets set the current z position to be back the correct distance from the target.
		float currentDistance = target.transform.position.z - distance;

        transform.position = new Vector3(transform.position.x, transform.position.y, currentDistance);

		
      // height is used as an absolute y, not added to the target's: height 8 keeps the camera at y
      // 8.
      transform.position = new Vector3(transform.position.x, height, transform.position.z);

        transform.position = new Vector3(target.transform.position.x, transform.position.y, transform.position.z);
	}

    public void Main()
    {
    }
    }
