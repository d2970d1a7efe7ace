/*
 * Runs each coin against the player. A coin left behind the player along z is removed. One within
 * 4 units is collected: it spawns the Coin prefab at the player, plays a sound when the isMusic
 * preference reads True, and raises ALevelScore.isScored.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
[Serializable]
public class CoinCollect : MonoBehaviour
{
    private ALevelScore csScript;
    public GameObject Player;
    public AudioClip m_coinAudio;
    public GameObject target;

    [System.NonSerialized]
    public static bool isCoinCollect;

    public GameObject coinIns;
    public GameObject Coin;

    public object isMusic;

    public virtual void  Start()
    {
        isMusic = PlayerPrefs.GetString("isMusic");
        csScript = (ALevelScore)GetComponent("ALevelScore");
        target = GameObject.Find("Score");
    }

    public virtual void  Update()
    {
        // The player is looked up every frame, and nothing happens until an object tagged Player
        // exists.
        Player = GameObject.FindGameObjectWithTag("Player");
        if ((Player == null))
            return;
        if (!(transform.position.z >= Player.transform.position.z))
        {
            // Destroy takes effect after this frame, so the collection check below still runs for
            // this coin.
            Destroy(transform.gameObject);
            print("C o i n d e s t r o y e d");
        }

        // Collection triggers within 4 units of the player and removes the coin.
        if (!(Vector3.Distance(Player.transform.position, transform.position) >= 4f))
        {
            isCoinCollect = false;
            Destroy(transform.gameObject);
            coinIns = (GameObject)Instantiate(Coin, Player.transform.position, Player.transform.rotation);
            if (RuntimeServices.EqualityOperator(isMusic, "True"))
                AudioSource.PlayClipAtPoint(m_coinAudio, Player.transform.position);
            ALevelScore.isScored = true;
        }
    }

    public virtual void  OnCollisionEnter(Collision theCollision) {
      if( theCollision.gameObject.tag == "Player" ) {
         // Contact with the player only sets the static flag, and Update does the collecting.
         isCoinCollect = true;
      } else if(theCollision.gameObject.name == "Wall"){

      }
   }

    public virtual void  Main()
    {
    }
}
