using System;
using UnityEngine;

[Serializable]
public class ArrowController : MonoBehaviour
{
	public Transform Target;		// where the arrow points: the dirt area, later the exit
	
	// Use this for initialization
	public virtual void Start ()
	{
		
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		transform.LookAt(Target);
	}
}
