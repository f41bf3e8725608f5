// Stand-in for the Google Mobile Ads demo script (an ad service, not rebuilt): an interstitial
// is only printed and counted.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static int interstitialsShown;

	public void ShowInterstitial()
	{
		interstitialsShown++;
		print("Interstitial shown");
	}
}
