/*
 * Pushes the rigidbody from the input axes each frame, and parents the object to anything tagged
 * PlatformMove while touching it.
 */
using UnityEngine;

public class Movement : MonoBehaviour 
{


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		rigidbody.AddForce (Input.GetAxis("Vertical")*10 ,0 ,0);
		// Horizontal input is negated onto the z axis.
		rigidbody.AddForce (0,0 ,Input.GetAxis("Horizontal")*-10);
								

	}

	void OnCollisionEnter(Collision obj)
	{
		if(obj.transform.tag=="PlatformMove")
		{
			transform.parent=obj.transform;
		}
	}

	void OnCollisionExit(Collision obj)
	{
		if(obj.transform.tag=="PlatformMove")
		{
			transform.parent=null;
		}
	}
}
