/*
 * Plays a looping track chosen by index from SoundTracks on the object's AudioSource; Start and
 * Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundManager : MonoBehaviour {

    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    

    public AudioClip[] SoundTracks;


    public virtual void PlaySong(int id)
    {
        audio.clip = SoundTracks[id];
        audio.Play();
        audio.loop = true;
        audio.volume = 1;
    }

    public void Main()
    {
    }
    }
