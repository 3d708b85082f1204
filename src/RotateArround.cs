using UnityEngine;

public class RotateArround : MonoBehaviour 
{

	private GameObject target;

	// Use this for initialization
	void Start () 
	{
		// The focus is looked up once, so one tagged later is never used.
		target = GameObject.FindGameObjectWithTag("CameraFocus");
	}
	
	// Update is called once per frame
	void Update () 
	{



		// Without a CameraFocus object, orbit the world origin at 20 degrees per second.
		if(target!=null){
		transform.RotateAround (target.transform.position, Vector3.up, 20 * Time.deltaTime);
		transform.LookAt(target.transform.position);
			}else{
			transform.RotateAround (Vector3.zero, Vector3.up, 20 * Time.deltaTime);
		}
	
	}
}
