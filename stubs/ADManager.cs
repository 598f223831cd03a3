// Stand-in for the game's ad manager (banner, interstitial and screen ads): no network and no ads; each call
// logs one line so that a run shows it.
using UnityEngine;

public static class ADManager
{
	static bool interstitial;

	public static void ShowBanner(int position) { Debug.Log("ADManager.ShowBanner(" + position + ")"); }
	public static void HideBanner() { Debug.Log("ADManager.HideBanner()"); }
	public static void Paused() { Debug.Log("ADManager.Paused()"); }
	public static void Cleared() { Debug.Log("ADManager.Cleared()"); }
	public static void Failed() { Debug.Log("ADManager.Failed()"); }

	public static bool showInterstitial
	{
		get { return interstitial; }
		set { interstitial = value; Debug.Log("ADManager.showInterstitial = " + value); }
	}
}
