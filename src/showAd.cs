/*
 * Initialises Chartboost and shows a cached interstitial if there is one, then caches another.
 */
using UnityEngine;
using Chartboost;


public class showAd : MonoBehaviour {

	
	void Start () {

		Chartboost.CBBinding.init ();
		Chartboost.CBBinding.forceOrientation (ScreenOrientation.Portrait);

		if (CBBinding.hasCachedInterstitial (null))
						CBBinding.showInterstitial (null);

		Chartboost.CBBinding.cacheInterstitial (null);
	}
}
