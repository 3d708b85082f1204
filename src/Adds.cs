/*
 * Same ad key and caching as ActiveAdb, then prints a console confirmation.
 */
using UnityEngine;

public class Adds : MonoBehaviour {
	
	
	void Start () {
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.CacheAds ();
		print ("ok 1");
	}
	
	
}
