using System;
using UnityEngine;

[Serializable]
public class CarMain : MonoBehaviour
{
	public CarControl[] Cars;		// the cars that the player can drive
	public int CurrentCar;			// the one driven
	
	// Use this for initialization
	public virtual void Start ()
	{
		SwitchCar(CurrentCar);
	}
	
	public virtual void SwitchCar (int carNo)
	{
		CurrentCar = carNo;
		for(int count = 0; count < Cars.Length; count++)
			Cars[count].enabled = count == carNo;
	}
	
	// Sent by the steering arrows (ArrowControl)
	public virtual void SetHorizontalInput (float value)
	{
		Cars[CurrentCar].SetHorizontalInput(value);
	}
}
