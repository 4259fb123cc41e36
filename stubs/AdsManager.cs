// Stand-in for the ad service: ads are not rebuilt. Each call only logs that it was asked, and no
// ad is ever shown.
using UnityEngine;

public class AdsManager {
	public static readonly AdsManager Instance = new AdsManager();

	public void showBanner() { Asked("showBanner"); }
	public void hideBanner() { Asked("hideBanner"); }
	public void ShowInterstitail() { Asked("ShowInterstitail"); }
	public void HideAdmobInterstitial() { Asked("HideAdmobInterstitial"); }

	static void Asked(string call) { MonoBehaviour.print("AdsManager." + call); }
}
