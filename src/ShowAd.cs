using UnityEngine;

public class ShowAd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// An ad is requested each time this object starts.
		AdBuddizBinding.ShowAd ();
	}
}
