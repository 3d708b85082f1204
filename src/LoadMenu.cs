using UnityEngine;

public class LoadMenu : MonoBehaviour {

	void OnMouseUp(){
		// A scene named menu must be in the build settings.
		Application.LoadLevel("menu"); // on initialise pour charger le menu principal
	}
}
