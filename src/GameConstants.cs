/*
 * Holds static game settings shared across scenes and builds audio sources. The static fields are
 * not serialized, so they start from their defaults each run.
 */
using System;
using UnityEngine;

[Serializable]
public class GameConstants
{
    [NonSerialized]
    public static int ExcavatorNo;
    [NonSerialized]
    public static float LevelTime;
    [NonSerialized]
    public static int LevelNo;
    [NonSerialized]
    public static int LevelLockFrom = 1;
	//levelNo upto which the levels are open
	
	public virtual void  ResetAll (){
		
		PlayerPrefs.SetInt("FirstTime",0);
		
	}
	
    	/// <summary>
    	/// Adds a new AudioSource to the given object on each call, set to play only when asked,
    	/// once, with linear fall-off.
    	/// </summary>
    	public static AudioSource CreateAudioSource(AudioClip clip, GameObject gameObject) {
		AudioSource audioSource = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		
		audioSource.clip = clip;
		audioSource.playOnAwake = false;
		audioSource.loop = false;
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		audioSource.Stop();
		
		return audioSource;
	}
	
	
	
	
	
	
}
