/*
 * When a Player-tagged object enters the trigger, destroys objToDestroy and then this trigger
 * object.
 */
using UnityEngine;

public class DestroyOnTrigger : MonoBehaviour {
	
	public GameObject objToDestroy;
	
	void OnTriggerEnter(Collider other){
		
		if(other.gameObject.tag == "Player"){
			Destroy(objToDestroy);
			Destroy(this.gameObject);
		}
	}
}
