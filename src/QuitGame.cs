using UnityEngine;

public class QuitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Fires on mouse release over this collider; Application.Quit does nothing in the editor.
	/// </summary>
	void  OnMouseUp (){
		Application.Quit();
	}
}
