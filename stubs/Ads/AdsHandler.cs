// Ad-service stand-in for the AdMob and Chartboost wrapper: no ad is shown; each call only logs
// what it would do.
using UnityEngine;

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler();

	public void InitializeAdmobInterstitial()
	{
		Debug.Log("AdsHandler: would load an AdMob interstitial");
	}

	public void ShowAdmobInterstitial()
	{
		Debug.Log("AdsHandler: would show an AdMob interstitial");
	}

	public void ShowChartboost()
	{
		Debug.Log("AdsHandler: would show a Chartboost ad");
	}
}
