/*
 * Shows the dialogue once the player's body has stayed inside this trigger with forward speed
 * under 1 for more than two seconds. Any collider leaving hides it and resets the timer and the
 * Reached flag. Start needs a Player-tagged object that carries CarControl.
 */
using System;
using UnityEngine;

[Serializable]
public class DestinationPoint : MonoBehaviour
{
    public DestinationPointType type;
    public CarControl car;
    public GameObject Dialogue;
    public float ZeroSpeedTime;
    public bool Reached;
	
	
	// Use this for initialization
	public virtual void  Start (){
		 var player = GameObject.FindGameObjectWithTag("Player");
		 car = (CarControl) player.GetComponent(typeof(CarControl));
		ZeroSpeedTime=0;
	}
	
	// Update is called once per frame
	public virtual void  Update (){

        if (Reached)
		return;
		// The timer grows in OnTriggerStay, so collection runs on the first Update after it passes
		// two seconds.
		if(ZeroSpeedTime>2)
		{
			CollectDestinationPoint();
		}
		
		
		
	}
	
	public virtual void  CollectDestinationPoint (){
		Debug.Log("Reached");
		Dialogue.SetActive(true);
		Reached=true;
	}
	
    	public void OnTriggerEnter( Collider other) {
		
		Debug.Log("Colliding With Player"+other.gameObject.name);
		
		if(other.gameObject.tag=="PlayerBodyMain")
		{
			ZeroSpeedTime=0;
			
			Debug.Log("Colliding With Player");
		}
	}
	
	
	
	
    	public bool OnTriggerStay (Collider other) {
		if(Reached==true)
		return(false);
			if(other.gameObject.tag=="PlayerBodyMain")
		{
			// Any frame at speed 1 or above restarts the count, so the stop must be unbroken.
			if(car.forwardSpeed<1)
			{
				ZeroSpeedTime+=Time.deltaTime;
			}
			else
				ZeroSpeedTime=0;
			
			Debug.Log("Colliding With Player");
		}
		
		return(false);
	}

	public virtual void  OnTriggerExit (Collider other){
		
		Reached=false;
		ZeroSpeedTime=0;
		Dialogue.SetActive(false);
		
	}
	
	
	
	
	
	
}
