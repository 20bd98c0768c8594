// Stand-in for the game's ad handler over the Chartboost and AdMob services, which are not
// rebuilt: it prints which interstitial it was asked for.
using System;

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler();

	public void ShowChartboost()
	{
		Console.WriteLine("Chartboost interstitial asked for");
	}

	public void ShowAdmobInterstitial()
	{
		Console.WriteLine("AdMob interstitial asked for");
	}
}
