/*
 * Runs a scoop-and-load cycle from trigger contact. Touching dirt with the hand slider at or below
 * 0.6 fills the hand, shrinks the pile and lights the truck's glow. Touching the truck with the
 * slider above 0.5 empties the hand into it. isDirtDroped alternates the two steps so each scoop
 * counts once, and each unload lowers NOOFDIGING.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class DirtCollisionDetection : MonoBehaviour
{
    public GamePlayController gPController;
    public bool isDirtDroped;
    public DirtCollisionDetection()
    {
        isDirtDroped = true;
    }

	public GameObject truckBackSideGlow;
	
	// Use this for initialization
	public virtual void  Start (){
		
		// The glow is the first child of the truck-tagged object.
		truckBackSideGlow=GameObject.FindGameObjectWithTag("truck").transform.GetChild(0).gameObject;
		truckBackSideGlow.SetActive(false);
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
	
    	public void OnTriggerEnter( Collider other) {
		Debug.Log("OnTriggerEnter ...");    
		
	}
	
    	public void OnTriggerStay( Collider other) {
		
		
		if(other.tag=="dirt" && gPController.ExcavatorHandSlider.value<=0.6f && !gPController.ExHandDirt.activeSelf)
		{
			if (PlayerPrefs.GetInt ("ShowHelp") == 0)
			Invoke("HelpDirt",1.5f);
				
				
			truckBackSideGlow.SetActive(true);
			isDirtDroped=false;
			gPController.ExHandDirt.SetActive(true);
			// Each scoop divides x and z by 1.2 and y by 1.4, so a pile 1.4 high becomes 1 high.
			other.transform.localScale=new Vector3(other.transform.localScale.x/1.2f,other.transform.localScale.y/1.4f,other.transform.localScale.z/1.2f);
			
		}
		
		
		
		if(other.tag=="truck" && gPController.ExcavatorHandSlider.value>0.5f && isDirtDroped==false && gPController.ExHandDirt.activeSelf)
		{
			isDirtDroped=true;
			
			// The first load only shows the truck dirt; later loads scale it by 1.3 on each axis.
			if(!gPController.TruckDirt.activeSelf)			
			gPController.TruckDirt.SetActive(true);
			else
				gPController.TruckDirt.transform.localScale=new Vector3(gPController.TruckDirt.transform.localScale.x*1.3f,gPController.TruckDirt.transform.localScale.y*1.3f,gPController.TruckDirt.transform.localScale.z*1.3f);
			
			gPController.ExHandDirt.SetActive(false);
			
			truckBackSideGlow.SetActive(false);
			
			
			
			gPController.currentlevelStatus.NOOFDIGING-=1;
			// With JustDiging false, reaching zero switches control to the truck after two
			// seconds, and any count left shows a remaining-tasks message after one second; with
			// JustDiging true, JustDigging runs at once.
			if(gPController.currentlevelStatus.NOOFDIGING<=0 && gPController.currentlevelStatus.JustDiging==false)
			{
				Invoke("ControlShift",2);
				
			}
			else if(gPController.currentlevelStatus.JustDiging==true){
				gPController.JustDigging();
			}
			else {
				
				Invoke("InComplete",1);
			}
			
		}		
		Debug.Log("OnTriggerStay ...levelinfo.NOOFDIGING "+gPController.currentlevelStatus.NOOFDIGING);
		
	}
	
    	public void OnTriggerExit( Collider other) {
		
		Debug.Log("OnTriggerExit ...");     
	}
	
	public virtual void  InComplete (){
		gPController.GameCompleteText.SetActive(true);
		
		// Singular wording is used only when exactly one task remains; the message hides after
		// three seconds.
		if(gPController.currentlevelStatus.NOOFDIGING==1)
			((Text)gPController.GameCompleteText.GetComponent(typeof(Text))).text =gPController.currentlevelStatus.NOOFDIGING+" Task Remaining";
		else
			((Text)gPController.GameCompleteText.GetComponent(typeof(Text))).text =gPController.currentlevelStatus.NOOFDIGING+" Tasks Remaining";
		
		Invoke("TaskTextEnd",3);
		
	}
	
	public virtual void  TaskTextEnd (){
		
		gPController.GameCompleteText.SetActive(false);
		
	}
	
	public virtual void  ControlShift (){
		gPController.controlShiftOnTruck();
	}
	
	
	public virtual void  HelpDirt (){
		
		gPController.ShowHelpForAboutDirt();
	}
	
	
	
	
}
