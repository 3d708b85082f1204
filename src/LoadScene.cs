using UnityEngine;

public class LoadScene : MonoBehaviour {

	public string scene; // prend un string déclaré de la scène
	
	void OnMouseUp(){//quand on clique
		// scene must match a scene name in the build settings.
		Application.LoadLevel(scene); // on charge la scène
	}
}
