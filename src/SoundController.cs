/*
 * At start, for each button clip that is set, it replaces the matching audio source with one that
 * GameConstants.CreateAudioSource builds on this object.
 */
using UnityEngine;

[System.Serializable]
public class SoundController : MonoBehaviour 
{
	public AudioSource ButtonAudioSource;
	public AudioClip ButtonAudioClip;	
	
	public AudioSource SwitchButtonAudioSource;
	public AudioClip SwitchButtonAudioClip;		
	
	// Use this for initialization
	public virtual void Start () 
	{
		if(ButtonAudioClip)ButtonAudioSource = GameConstants.CreateAudioSource(ButtonAudioClip, gameObject);
		if(SwitchButtonAudioClip)SwitchButtonAudioSource = GameConstants.CreateAudioSource(SwitchButtonAudioClip, gameObject);
	}	
}
