/*
 * Main menu handlers: each click plays the button sound first, then loads the selection scene or
 * opens an external link.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuUI : MonoBehaviour
{
	public SoundController GameSounds;
	
	
	// Use this for initialization
	public virtual void  Start (){
			
			// On first launch, marks the game as launched and sets ShowHelp to 0, which lets dirt
			// contact schedule a help hint; GameConstants.ResetAll clears FirstTime, so this runs
			// again.
			if(PlayerPrefs.GetInt("FirstTime")==0)
			{
				PlayerPrefs.SetInt("FirstTime",1);
				PlayerPrefs.SetInt("ShowHelp",0);
				
			}
		
	}
	
	public virtual void  PlayClick (){
		
		GameSounds.ButtonAudioSource.Play();
		Application.LoadLevel ("SelectionScene");
	}
	
	public virtual void  MoreAppClick (){
		GameSounds.ButtonAudioSource.Play();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		Debug.Log("MoreApp ......click");
	}
	
	public virtual void  RateUsClick (){
		GameSounds.ButtonAudioSource.Play();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.sandexcavator.simulator3d");
		Debug.Log("MoreApp ......click");
	}
	
	
	
}
