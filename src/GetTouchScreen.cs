using UnityEngine;

public class GetTouchScreen : MonoBehaviour {
	
	
	public GameObject GameControls;
	public GameObject timer;

	// Update is called once per frame
	void Update () {
		int k = 0; // le compteur de touches
		foreach(Touch touch in Input.touches){//pour chaque doigt

			// Counts fingers still down. Space also counts, so play can start without a
			// touchscreen.
			if(touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended){ // si le point est déclaré
				k++; // de 0, il devient 1... jusqu'a la fin du registre de doigts
			}

		}

		if(Input.GetKeyDown(KeyCode.Space)){// l'idem sans Unity touche espace enfoncée
			k++;
		}
		
		if(k>0){// vérifie si c'est > à 0 pour renvoyer true
			
			GameControls.gameObject.rigidbody.freezeRotation = false; //activ la possibilité de bouger l'objet
			// Clearing constraints frees the ball. Disabling this object stops its Update, so the
			// start runs once.
			GameControls.rigidbody.constraints = 0; // on supprime les contraintes
			timer.gameObject.SetActive(true); //on active le timer
			gameObject.SetActive(false); //on supprime le "touchscreen texture"
		}

	}
}
