/*
 * When a truck-tagged collider stays inside this trigger while the truck slider is above 0.6, asks
 * the controller to unload, then disables this object so the unload happens once.
 */
using System;
using UnityEngine;

[Serializable]
public class ExitPointCollsion : MonoBehaviour
{
    public GamePlayController gPController;
	
	
	// Use this for initialization
	public virtual void  Start (){
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
	
    	public void OnTriggerEnter( Collider other) {
		Debug.Log("OnTriggerEnter ...");     
		
	}
	
    	public void OnTriggerStay( Collider other) {
		
		if(other.tag=="truck"||other.tag=="truckFront")
		{
			
			
			
			if(gPController.ExcavatorTruckSlider.value>0.6f)
			{
				gPController.dirtTruckUnload();
				gameObject.SetActive(false);
				
			}
			
			
		}
		Debug.Log("OnTriggerStay ...");     
		
		
		
	}
	
    	public void OnTriggerExit( Collider other) {
		
		Debug.Log("OnTriggerExit ...");     
	}
	
	
	
	
}
