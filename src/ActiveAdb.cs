/*
 * On start, sets the ad publisher key, then caches ads for later ShowAd calls.
 */
using UnityEngine;

public class ActiveAdb : MonoBehaviour {

	
	void Start () {
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.CacheAds ();
	}
	
}
