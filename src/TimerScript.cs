/*
 * Counts down from timeLimit into the GUI text. At zero it shows a loss message and reloads the
 * level. Once the static jeuFini is set, it awards stars from the time left against bestTime.
 */
using UnityEngine;
using System.Collections;

public class TimerScript : MonoBehaviour {

	//Declarations
	public float timeLimit;
	public AudioClip deadSong;

	public float currentTime;
	float time;
	private string level;

	public static bool jeuFini;

	public float bestTime;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public static int winStars;
	public static float temps;

	void Start () {
		level = Application.loadedLevelName;
		time = timeLimit;
		jeuFini = false;
		guiText.text = timeLimit.ToString("00");
	}
	
	// Update is called once per frame
	void Update () {
		StartCoroutine(Timer());
}
	IEnumerator Timer(){

		if(time <= 0 && jeuFini==false){
			time = 0;
			StartCoroutine(TimeUp());
		}
		else if(jeuFini==false){
			currentTime +=Time.deltaTime;		
			// The limit is truncated: timeLimit 30.7 with currentTime 5.2 gives 24.8.
			time = (int)timeLimit - currentTime;
		}

		if(jeuFini==true){
			// Stars show two seconds after the game is flagged finished.
			yield return new WaitForSeconds(2);
			star1.gameObject.SetActive(true);
			winStars=1;
			// With bestTime 20, having 15 left earns two stars, and 20 or more earns three.
			if(time>=bestTime-5){
				star2.gameObject.SetActive(true);
				winStars=2;
			}
			if(time>=bestTime){
				star3.gameObject.SetActive(true);
				winStars=3;
			}
			temps = time;
		}

		guiText.text="Time : " + time.ToString("00");
}
IEnumerator TimeUp(){

		BigText.texte = "Perdu !";
		yield return new WaitForSeconds(1.5f);
		BigText.texte = string.Empty;
		Application.LoadLevel(level);
	}
}
