using UnityEngine;

public class LevelUnlocker : MonoBehaviour {
	
	
	void Start () {
		// The key is this object's name; LoadLevel writes 1 to its lvl key.
		if(PlayerPrefs.GetInt(gameObject.name) != 1){ // si PlayerPrefs n'est pas à 1 dans le nom de l'objet
			gameObject.renderer.material.color = Color.grey; // on met l'objet en gris
		}

	}
}
