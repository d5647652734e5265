// Stand-in for the AdMob advertising plug-in, an ad service that is not rebuilt here: a plain
// stand-in that logs what it is asked for and shows no ads.
using UnityEngine;

public enum AdMobAndroidAd
{
	AD_320_50,
	BANNER,
	AdSize_SmartBanner
}

public static class AdMobAndroid
{
	public static void init(string publisherId) {
		Debug.Log("AdMob stand-in: init");
	}

	public static float getScreenDensity() {
		return 1f;
	}

	public static void createBanner(AdMobAndroidAd size, float x, float y) {
		Debug.Log("AdMob stand-in: banner " + size);
	}

	public static void destroyBanner() {
		Debug.Log("AdMob stand-in: banner removed");
	}
}
