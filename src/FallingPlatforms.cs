using UnityEngine;
using System.Collections;

public class FallingPlatforms : MonoBehaviour {
	
	public bool canFall;
	
	public GameObject teleport1;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//active l'animation de chute de la plateforme 
	void OnCollisionEnter(Collision obj){
		
		if(obj.transform.tag == "FallingPlatform"){//si la collision est related au tag de la platefrome on active l'anim et on la détruit
			Animator anim = obj.transform.GetComponent<Animator>();
			if(anim != null){
				StartCoroutine(DestroyMe(obj.gameObject, anim));
			}
		}


		// RequiredRed objects vanish on contact unless the ball is red (code 1).
		if(obj.transform.tag == "RequiredRed" &&
		   ChangeColor.ballColor != 1){

			obj.gameObject.SetActive(false);
		}
			
	}

	void OnTriggerEnter(Collider obj){
		if(obj.gameObject.tag == "teleport1"){
			// Only the position moves; the rigidbody's velocity is kept.
			transform.position = teleport1.transform.position;

		}
	}
	
	/// <summary>
	/// Waits 0.5 s, sets canFall, then destroys the platform 1.2 s later, 1.7 s after contact.
	/// </summary>
	IEnumerator DestroyMe(GameObject obj, Animator anim){
		if(anim != null){

			yield return new WaitForSeconds(0.5f);
			anim.SetBool("canFall",true);//on joue l'animation
			yield return new WaitForSeconds(1.2f);
			Destroy(obj);
		}

	}
}
