/*
 * On click, this hides cam, restores normal time scale and clears pauseScript.isPaused. Then isQ
 * loads the menu, isR reloads the current level, and otherwise play just resumes.
 */
using UnityEngine;

public class buttons : MonoBehaviour {

	public bool isQ;
	public bool isR;
	public bool isC;
	public GameObject cam;
	
	void OnMouseDown(){

		if(isQ==true){
			cam.gameObject.SetActive(false);
			Time.timeScale=1;
			pauseScript.isPaused=false;
			Application.LoadLevel("menu");
		}
		else if(isR==true){
			cam.gameObject.SetActive(false);
			Time.timeScale=1;
			pauseScript.isPaused=false;
			Application.LoadLevel(Application.loadedLevel);
		}
		else {
			cam.gameObject.SetActive(false);
			Time.timeScale=1;
			pauseScript.isPaused=false;
		}
	}
}
