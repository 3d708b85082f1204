using UnityEngine;

public class GetStars : MonoBehaviour {
	
	public int nb;
	public string starslvl;
	
	// Use this for initialization
	void Start () {
		// The object stays visible only when the saved stars for starslvl reach nb.
		if(PlayerPrefs.GetInt(starslvl) < nb){ // si le nombre d'étoiles du niveau est inférieur aux étoiles sur l'objet
			gameObject.SetActive(false); // on désactive l'objet
		}
	}
}
