// Stand-in for the game's front to the AdMob and Chartboost services: nothing is shown; each call prints an
// "ads:" line.
using System;

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler();
	bool interstitialReady;

	public void InitializeAdmobInterstitial()
	{
		interstitialReady = true;
		Console.WriteLine("ads: admob interstitial initialised");
	}

	public void ShowAdmobInterstitial()
	{
		Console.WriteLine(interstitialReady ? "ads: admob interstitial shown" : "ads: admob interstitial not ready");
	}

	public void ShowChartboost() { Console.WriteLine("ads: chartboost shown"); }
}
