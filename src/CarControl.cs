using System;
using UnityEngine;

[Serializable]
public class CarControl : MonoBehaviour
{
	public float forwardSpeed;		// speed along the car's own forward direction
	public float horizontalInput;	// steering from the on-screen arrows, -1 to 1
	public float turnSpeed = 45;	// degrees a second at full steering
	
	// Use this for initialization
	public virtual void Start ()
	{
		
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		forwardSpeed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward);
		if ( horizontalInput != 0 )
		{
			Vector3 angles = transform.eulerAngles;
			transform.eulerAngles = new Vector3(angles.x, angles.y + horizontalInput * turnSpeed * Time.deltaTime, angles.z);
		}
	}
	
	public virtual void SetHorizontalInput (float value)
	{
		horizontalInput = value;
	}
}
