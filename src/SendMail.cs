/*
 * Clicking opens a mailto link built from a fixed address, subject and body.
 */
using UnityEngine;

public class SendMail : MonoBehaviour {

	void OnMouseUp () {

		string email = "game.contact@mail.example";
		string subject = "My Subject";
		string body = "My Body";
		// Spaces are percent-escaped.
		Application.OpenURL("mailto:" + email + "?subject=" + System.Uri.EscapeDataString(subject) + "&body=" + System.Uri.EscapeDataString(body));

	}
	
}
