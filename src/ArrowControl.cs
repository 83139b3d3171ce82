/*
 * While Pressed, value ramps toward DestinValue by one unit per second and is sent as horizontal
 * input each frame; releasing resets value to zero and sends zero.
 */
using System;
using UnityEngine;

[Serializable]
public class ArrowControl : MonoBehaviour
{
    public GameObject InputController;
    public float value;
    public float DestinValue;
    public bool Pressed;
	
	
	public virtual void  Start (){
	}
	
	public virtual void  ButtonPressed (){
		Pressed=true;
	}
	
	public virtual void  ButtonReleased (){
		Pressed=false;
		value=0;
		InputController.SendMessage("SetHorizontalInput",0);
	}
	
	public virtual void  Update (){

        if (Pressed)
		{
			// With DestinValue at -1, one second of holding reaches -1 and value is clamped there;
			// a DestinValue of zero leaves value unchanged.
			if(DestinValue<0)
			{
				
				
				value-=Time.deltaTime;
				if(value<DestinValue)
					value=DestinValue;
				
			}
			if(DestinValue>0)
			{
				
				
				value+=Time.deltaTime;
				if(value>DestinValue)
					value=DestinValue;
				
			}
			InputController.SendMessage("SetHorizontalInput",value);
		}
	}
	
	
	
}
