/*
 * Declares an empty component whose only method does nothing.
 */
using UnityEngine;
using System;

[Serializable]

public class moveScript : MonoBehaviour {

	public virtual void Main () {
	}
}
