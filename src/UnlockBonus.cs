using UnityEngine;

public class UnlockBonus : MonoBehaviour {

	public string lvl;
	public bool godMode; //Just in case...

	// Use this for initialization
	void Start () {
		// The object's name overrides the inspector value as the scene to load.
		lvl = gameObject.name;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){

		if(godMode==true){
			Application.LoadLevel(lvl);
			return;
		}

		// Costs 100 crystals, saved before loading; the level's key is set to 1.
		if(PlayerPrefs.GetInt("crystals")>=100){
			int CrysCount = PlayerPrefs.GetInt("crystals");
			CrysCount-=100;
			PlayerPrefs.SetInt("crystals", CrysCount);
			PlayerPrefs.SetInt(lvl, 1);
			Application.LoadLevel(lvl);
			}

	}
}
