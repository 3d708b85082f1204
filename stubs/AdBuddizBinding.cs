// Stand-in for the AdBuddiz ad service's binding, not the service: each call prints one line of what it
// was asked, and no ad is fetched or shown.
using System;

public static class AdBuddizBinding {

	public static void SetAndroidPublisherKey(string publisherKey) {
		Console.WriteLine("AdBuddiz: publisher key " + publisherKey);
	}

	public static void CacheAds() {
		Console.WriteLine("AdBuddiz: cache ads");
	}

	public static void ShowAd() {
		Console.WriteLine("AdBuddiz: show ad");
	}
}
