/*
 * Spins its object about the vertical axis at a random speed and pools coins: a request reuses an
 * inactive pooled coin or clones the prefab, and releasing a coin only deactivates it for reuse.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class coinRotate : MonoBehaviour {

	public float rotateValue ;
	public UnityEngine.GameObject Player;
	public AudioClip m_coinAudio ;
	public GameObject coinIns;
	public GameObject target;
	public GameObject coinPrefab;
	public List<GameObject> coinPool = new List<GameObject>();

	// Use this for initialization
	public virtual void Start () {
		
		// This is the integer overload, so the speed is a whole number from 60 to 99; FixedUpdate
		// doubles it, so 60 gives 120 degrees per second.
		rotateValue =  UnityEngine.Random.Range(60,100);
		
	}
	
	public virtual void FixedUpdate () {
		
		this.transform.RotateAround (this.transform.position ,Vector3.up , rotateValue*Time.deltaTime*2);
		
	}
	
	public virtual bool IsCoinFree (GameObject coin) {
		
		return !coin.activeInHierarchy;
		
	}
	
	public virtual GameObject InstantiateCoin (Vector3 position, Quaternion rotation) {
		
		GameObject coin = coinPool.Find (IsCoinFree);
		if (coin) {
			coin.SetActive (true);
			coin.transform.position = position;
			coin.transform.rotation = rotation;
		} else {
			coin = (GameObject) GameObject.Instantiate (coinPrefab, position, rotation);
			coinPool.Add (coin);
		}
		return coin;
	}
	
	public virtual void DestroyCoin (GameObject coin) {
		
		coin.SetActive (false);
		
	}
	public virtual void Main () {
	}
}
