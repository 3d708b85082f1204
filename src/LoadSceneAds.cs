using UnityEngine;

public class LoadSceneAds : MonoBehaviour {
	
	public string scene; // prend un string déclaré de la scène
	
	void OnMouseUp(){//quand on clique
		// Shows an interstitial from the cache filled at Start by ActiveAdb or Adds.
		AdBuddizBinding.ShowAd();
		print ("ok2");
		Application.LoadLevel(scene); // on charge la scène
	}
}
