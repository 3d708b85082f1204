using UnityEngine;

public class LoadLevel : MonoBehaviour {
	
	public string levelToLoad;//prend un string
	public string starslvl;
	public string timelvl;
	public string lvl;
	
	void OnMouseUp(){ //quand on clique sur le lien
		
		// Stars and time are saved only when higher than stored. lvl is then marked 1 before
		// loading.
		if(PlayerPrefs.GetInt(starslvl) < TimerScript.winStars){ // si le niveau n'a pas autant d'étoiles
			PlayerPrefs.SetInt(starslvl,TimerScript.winStars);// on le met à jour
		}
		
		if(PlayerPrefs.GetFloat(timelvl) < TimerScript.temps){
			PlayerPrefs.SetFloat(timelvl,TimerScript.temps);
		}
		PlayerPrefs.SetInt(lvl,1);
		Application.LoadLevel(levelToLoad);// on charge le niveau
	}
}
