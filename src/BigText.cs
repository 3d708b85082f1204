/*
 * Each frame, copies the shared static texte into this GUIText; Start clears it first.
 */
using UnityEngine;

public class BigText : MonoBehaviour {
		
	public static string texte;
	

	void Start () {
		texte = string.Empty;
	}

	void Update () {
		guiText.text = texte;
	}
}
