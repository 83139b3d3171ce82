using System;
using UnityEngine;

/// <summary>
/// Holds no behaviour; Start and Update are empty.
/// </summary>
[Serializable]
public class DeliveryPoint : MonoBehaviour
{
	
	
	
	
	// Use this for initialization
	public virtual void  Start (){
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
	
	
	
	
}
