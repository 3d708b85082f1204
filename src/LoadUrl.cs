/*
 * Releasing the mouse over this object's collider opens the url field in the default browser.
 */
using UnityEngine;

public class LoadUrl : MonoBehaviour {

	public string url;

	void OnMouseUp () {
			
		Application.OpenURL (url);
	}
}
