/*
 * Drives an object from the input axes each frame. It moves only forward along its own z axis,
 * turns about y, backs away from Floor just ahead, and is nudged back inside fixed x/z limits.
 */
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Random = UnityEngine.Random;

public class ShipController : MonoBehaviour {

	public float speed;

	float x;
	float y;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {


		x = CrossPlatformInputManager.GetAxis("Horizontal");
		y = CrossPlatformInputManager.GetAxis("Vertical");
		// Negative vertical input is dropped, so the object never reverses.
		if (y<0)
		{
			y = 0;
			
		}
		
		RaycastHit hit;
		// A Floor hit within 5 units ahead pushes the object back at one unit per second and
		// cancels forward input for this frame.
		if(Physics.Raycast(transform.position, transform.forward, out hit, 5)) {
			if (hit.collider.gameObject.tag == "Floor")
			{
				gameObject.transform.position = gameObject.transform.position - gameObject.transform.forward*Time.deltaTime;
				y = 0;
			}
		}
		
		Debug.DrawRay(transform.position, transform.forward, Color.red, 10f, true);
		
		// МОВЕМЕНТ
		gameObject.transform.Translate(new Vector3(0, 0, y)*Time.deltaTime*speed);
		gameObject.transform.Rotate(0, (x*50)*Time.deltaTime, 0);

		//КОРДОНИ КАРТИ
		if (gameObject.transform.position.z > 360)
		{
			// Past a limit, the object moves back one unit per frame rather than snapping to the
			// edge.
			gameObject.transform.position = gameObject.transform.position + Vector3.back;
		}
		if (gameObject.transform.position.z < -430)
		{
			gameObject.transform.position = gameObject.transform.position + Vector3.forward;
		}
		if (gameObject.transform.position.x > 260)
		{
			gameObject.transform.position = gameObject.transform.position + Vector3.left;
		}
		if (gameObject.transform.position.x < -550)
		{
			gameObject.transform.position = gameObject.transform.position + Vector3.right;
		}
	}
}
