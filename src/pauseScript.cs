using UnityEngine;

public class pauseScript : MonoBehaviour {
	
	public string thisLevel; //gets the level you are in
	public GameObject menu; // the menu GameObject in the hierarchy
	/// <summary>
	/// Static, so the paused state carries across scene loads; timeScale 0 also stalls physics and
	/// scaled waits.
	/// </summary>
	public static bool isPaused = false;
    //true if the game is paused

    void OnMouseUp(){ //When we click the button
		if(!isPaused){ //if the game is not paused
			Time.timeScale = 0; //stop the universe
			isPaused = true; //we keep track
			menu.gameObject.SetActive(true); //make the menu visisble
		}else{ // if the game is paused
			Time.timeScale = 1; // get the universe moving again
			isPaused = false; // we change the status
			menu.gameObject.SetActive(false); // we make the menu invisible
			
		}
	}
	
}
