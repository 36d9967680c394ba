/*
 * Moves the object along local z at xVelocity while a local x speed grows with the time since
 * Start under gravity.
 */
using System;
using UnityEngine;

#pragma warning disable 0168
#pragma warning disable 0219
// Code requires that xVelocity be set by creating object.

[Serializable]
	public class Shell : MonoBehaviour {
	public float xVelocity = new float(); 
	
	private float yVelocity = new float();
	private float t = new float();
	
	public void Start()
	{
		t = Time.time;
	}
	
	public void Update()
	{
		// With gravity y at -9.81, after 2 s this is -19.62, and the negation moves the object
		// toward +x.
		yVelocity = (Time.time - t)*Physics.gravity.y ;
		transform.Translate(0, 0, xVelocity * Time.deltaTime);
		transform.Translate(- yVelocity * Time.deltaTime, 0, 0);
	}
	
	public void Main()
	{	
	}
}
