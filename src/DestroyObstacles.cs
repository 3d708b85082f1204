using UnityEngine;
using System.Collections;

/// <summary>
/// Handles every trigger on the ball: level end, death, cutscene, crystal pickup and colour doors.
/// </summary>
public class DestroyObstacles : MonoBehaviour {
	
	//on declare les objets de la scene
	public GameObject porteRouge1;
	public GameObject porteVerte1;
	public GameObject porteJaune1;
	public GameObject porteBleue1;
	public GameObject porteBlanc1;
	public GameObject porteViolet1;
	public GameObject porteOrange1;
	
	public GameObject porteRouge1_open;
	public GameObject porteVerte1_open;
	public GameObject porteJaune1_open;
	public GameObject porteBleue1_open;
	public GameObject porteBlanc1_open;
	public GameObject porteViolet1_open;
	public GameObject porteOrange1_open;
	
	public GameObject particulesBleu;
	public GameObject particulesVert;
	public GameObject particulesRouge;
	public GameObject particulesJaune;
	public GameObject particulesBlanc;
	public GameObject particulesViolet;
	public GameObject particulesOrange;
	
	public GameObject pot1;
	
	public Camera cam1;

	public Camera cam0;
	
	public AudioClip splashSound;
	public AudioClip winSound;
	public AudioClip doorSound;
	
	public GameObject nextLvlBtn;
	
	public GameObject crys_particles;
	public AudioClip crys_souund;
	private int crystals;

	// Use this for initialization
	void Start () {
		// GetInt gives 0 for a missing key, so either branch yields the saved count or 0.
		if(PlayerPrefs.GetInt("crystals") != 0 ){//si on a déja récupérer des cristaux
			crystals = PlayerPrefs.GetInt("crystals");//on prend l'instance existante des crystaux
		}else{
			crystals = 0;//sinon on met à 0
		}
	}

	void OnTriggerEnter(Collider obj){//si la boule entre en collision avec un objet

		if(obj.gameObject.tag == "fin"){//si l'objet a le tag fin
			StartCoroutine(Fin()); //on lance la coroutine de fin

		}else if(obj.gameObject.tag == "death"){ // si l'objet a le tag death

			StartCoroutine(Dead()); // on lance la coroutine de mort
			
		}else if(obj.gameObject.tag == "cinematique1"){//si l'objet a le tag cinematique1
	
			// The trigger is destroyed first so the cutscene runs only once.
			Destroy(obj.gameObject);//on detruit l'objet
			StartCoroutine(Cinematique1());// on lance la cinématique
			
		}else if(obj.gameObject.tag == "crystal"){//si l'objet a le tag crystal


			// The empty catch lets the pickup still count if Instantiate throws.
			try{
				Instantiate(crys_particles,transform.position,
				            transform.rotation);
			}catch{}
			Destroy(obj.gameObject);//on detruit l'objet
			
			// Saved on every pickup, so the total persists even if the level is not finished.
			crystals++;
			audio.PlayOneShot(crys_souund); // on joue le son de capture
			PlayerPrefs.SetInt("crystals",crystals);//on met à jour l'instance persistante des cristaux
		}
		
//-------------------------défini tous les collider de chaque porte de couleur-----------
		else if(obj.gameObject.tag == "testrouge"){//si l'objet a le tag testeur de rouge
			if(ChangeColor.ballColor == 1){ // et si la couleur de la boule est rouge
				audio.PlayOneShot(doorSound); // on joue le son d'ouverture de porte
				Destroy(porteRouge1); // on detruit la porte
				// The _open object must be assigned, or SetActive throws before the tester is
				// destroyed.
				porteRouge1_open.SetActive(true); // on débloque la rouge
				Destroy(particulesRouge);// on détruit les particules
				Destroy(obj.gameObject);// on détruit le testeur
			}
			
		}else if(obj.gameObject.tag == "testvert"){
			if(ChangeColor.ballColor == 4){
				audio.PlayOneShot(doorSound);
				Destroy(porteVerte1);
				porteVerte1_open.SetActive(true);
				Destroy(particulesVert);
				Destroy(obj.gameObject);
			}
			
		}else if(obj.gameObject.tag == "testjaune"){
			if(ChangeColor.ballColor == 3){
				audio.PlayOneShot(doorSound);
				Destroy(porteJaune1);
				porteJaune1_open.SetActive(true);
				Destroy(particulesJaune);
				Destroy(obj.gameObject);
			}
			
		}else if(obj.gameObject.tag == "testbleu"){
			if(ChangeColor.ballColor == 2){
				audio.PlayOneShot(doorSound);
				Destroy(porteBleue1);
				porteBleue1_open.SetActive(true);
				Destroy(particulesBleu);
				Destroy(obj.gameObject);
			}
			
		}else if(obj.gameObject.tag == "testblanc"){
			// The white door needs code 0, the colour after a reset or white paint.
			if(ChangeColor.ballColor == 0){
				audio.PlayOneShot(doorSound);
				Destroy(porteBlanc1);
				porteBlanc1_open.SetActive(true);
				Destroy(particulesBlanc);
				Destroy(obj.gameObject);
			}
			
		}else if(obj.gameObject.tag == "testviolet"){
			if(ChangeColor.ballColor == 5){
				audio.PlayOneShot(doorSound);
				Destroy(porteViolet1);
				porteViolet1_open.SetActive(true);
				Destroy(particulesViolet);
				Destroy(obj.gameObject);
			}
			
		}else if(obj.gameObject.tag == "testorange"){
			if(ChangeColor.ballColor == 6){
				audio.PlayOneShot(doorSound);
				Destroy(porteOrange1);
				porteOrange1_open.SetActive(true);
				Destroy(particulesOrange);
				Destroy(obj.gameObject);
			}
		}
//--------------------------------------------fin du défini des portes--------

	}



	IEnumerator Dead(){ // la coroutine de mort

		audio.PlayOneShot(splashSound); // on joue le son
		// Uses scaled time, so the splash sound plays before the reload.
		yield return new WaitForSeconds(0.5f); // on attend 

		renderer.material.color = Color.white; // on supprime la couleur de la boule
		// The static colour would otherwise carry into the reloaded level.
		ChangeColor.ballColor = 0; // on met la couleur a blanc car elle n'est plus sur la boule
		// Reloads the current scene by index. The crystal total saved on pickup keeps crystals
		// taken before death.
		Application.LoadLevel(Application.loadedLevel); // on reload le niveau actuel
		
	}

//---------------------les cinématiques et la fin du jeu -------------

	IEnumerator Cinematique1(){ // la coroutine de la cinématique
		//on initialise les finitions
		cam1.gameObject.SetActive(true); // on active la camera 1
		pot1.gameObject.SetActive(true); // on active la potion

		// cam1 shows for 2 s; the potion stays active afterwards.
		yield return new WaitForSeconds(2); // on attend la fin de la cinématique
		cam1.gameObject.SetActive(false);
	}


	IEnumerator Fin(){ //la coroutine de fin
		// Input is disabled first so the ball can't be steered during the finish sequence.
		gameObject.GetComponent<Movement>().enabled = false; // on desactive la possibilité de bouger la boule
		TimerScript.jeuFini = true; // on met à jour l'instance persistante de fin du jeu
		audio.PlayOneShot(winSound); // on joue le son de fin de niveau

		// Depth 20 draws cam0 over any camera with lower depth.
		cam0.depth = 20; // on met la camera au premier plan
		BigText.texte = "Great !"; // on affiche Great !
		rigidbody.freezeRotation = true; // on bloque la rotation de la boule
		
		// The int Range max is exclusive: nb is 1..9, and 4..9 shows an ad, a 6 in 9 chance.
		int nb = Random.Range(1,10); // on choisit un nombre aléatoire de 1 à 9
		if(nb > 3){ // si le nb est supérieur à 3
			AdBuddizBinding.ShowAd();  // on affiche la pub
		}

		// ballColor keeps the finishing colour until this wait ends.
		yield return new WaitForSeconds(2); // on attend 2 secondes
		BigText.texte = string.Empty; // on supprime le texte 
		nextLvlBtn.gameObject.SetActive(true); // on active le bouton niveau suivant

		renderer.material.color = Color.white; // on supprime la couleur de la boule
		ChangeColor.ballColor = 0; // on met la couleur a blanc car elle n'est plus sur la boule

	}

	
}
