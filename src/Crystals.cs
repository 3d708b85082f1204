/*
 * Shows the saved crystal count as "X n" at start, with 0 when nothing is saved.
 */
using UnityEngine;

public class Crystals : MonoBehaviour {
	
	
	void Start () {
		guiText.text = "X "+PlayerPrefs.GetInt("crystals");
	}
	

	void Update () {
		
	}
}
