/*
 * When the player body enters, disables this trigger so it fires once and schedules the
 * mode-switch help for one second later.
 */
using System;
using UnityEngine;

[Serializable]
public class HelpColider1 : MonoBehaviour
{
    public GamePlayController gpController;
    
    	// Use this for initialization
	public virtual void  Start (){
		
	}
	
    	public void OnTriggerEnter(Collider other) {
		Debug.Log("Tag "+other.tag);
		if (other.tag == "PlayerBodyMain")
		{
			gameObject.SetActive(false);

			Invoke("ControlSwitchHelp",1);
			
			
			
		}
	}
	
	public virtual void  ControlSwitchHelp (){
		gpController.ShowHelpForExcavatorModeSwitch();

	}
	
	
	
}
