using UnityEngine;

public class AudioManager : MonoBehaviour {
	
	public AudioClip musique;
	
	void Awake(){ //Se charge avant Start
		// Kept across scene loads; the clip is assigned only when none is set.
		DontDestroyOnLoad(transform.gameObject); //ne détruit pas l'instance de la musique entre les niveaux
		if(audio.clip == null){
			audio.clip = musique;// on lui donne le son qu'on a importé
		}
	}
	

	void Start () {
		
	}
}
