// Plain stand-ins for the ad services (Ads, Adunion4Unity, UnityAds, AdVedioCallBack) and the
// Android bridge (U3dCallAndroid): each call only logs its name and arguments, so a run shows what
// was asked. The singletons exist without any scene.
using UnityEngine;

public class Ads
{
	public static Ads ads = new Ads();

	public void displayAdmob(){
		Debug.Log("Ads.displayAdmob()");
	}

	public void showAllAds(){
		Debug.Log("Ads.showAllAds()");
	}
}

public class Adunion4Unity
{
	public static Adunion4Unity Instance = new Adunion4Unity();

	public void ShowBanner(string id){
		Debug.Log("Adunion4Unity.ShowBanner(" + id + ")");
	}

	public void CloseBanner(){
		Debug.Log("Adunion4Unity.CloseBanner()");
	}

	public void ShowVideoAd(string id){
		Debug.Log("Adunion4Unity.ShowVideoAd(" + id + ")");
	}

	public void ShowFullScreenAd(string id){
		Debug.Log("Adunion4Unity.ShowFullScreenAd(" + id + ")");
	}
}

public class UnityAds
{
	public static UnityAds unityads = new UnityAds();

	public void ShowAds(){
		Debug.Log("UnityAds.ShowAds()");
	}

	public void ShowRewordAds(){
		Debug.Log("UnityAds.ShowRewordAds()");
	}
}

public class AdVedioCallBack
{
	public static AdVedioCallBack Instance = new AdVedioCallBack();

	public void stratPauseTimer(){
		Debug.Log("AdVedioCallBack.stratPauseTimer()");
	}

	public void stopPauseTimer(){
		Debug.Log("AdVedioCallBack.stopPauseTimer()");
	}
}

public static class U3dCallAndroid
{
	public static void rateGame(){
		Debug.Log("U3dCallAndroid.rateGame()");
	}

	public static void ShareOther(){
		Debug.Log("U3dCallAndroid.ShareOther()");
	}

	public static void ShowLeaderboardsRequested(int level, int board){
		Debug.Log("U3dCallAndroid.ShowLeaderboardsRequested(" + level + ", " + board + ")");
	}

	public static void OpenDownload(string package){
		Debug.Log("U3dCallAndroid.OpenDownload(" + package + ")");
	}
}
