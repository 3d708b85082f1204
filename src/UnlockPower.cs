/*
 * When a power1-tagged collider enters the trigger, this shows the texture, spawns particles,
 * destroys that object and displays an unlock message for two seconds.
 */
using UnityEngine;
using System.Collections;

public class UnlockPower : MonoBehaviour {

	public GUIText texte;
	public GUITexture gt;
	public GameObject particules;

	void OnTriggerEnter (Collider obj) {
	
	if(obj.gameObject.tag == "power1"){
		
			gt.enabled=true;
			Instantiate(particules, transform.position, transform.rotation);
			StartCoroutine(TexteOn("You have unlocked Jump Power !"));
			Destroy(obj.gameObject);
		}
	}

	IEnumerator TexteOn(string s){
		
		texte.text = s;
		yield return new WaitForSeconds(2);
		texte.text=string.Empty;
	}

}
