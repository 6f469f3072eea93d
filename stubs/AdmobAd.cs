// Stand-in for the AdMob plug-in: prints what it is asked and shows no ad.
using System;

public class AdmobAd
{
	static AdmobAd instance = new AdmobAd();
	public static AdmobAd Instance() { return instance; }
	public void Init(string adUnitId) { Console.WriteLine("AdMob: Init " + adUnitId); }
	public void LoadInterstitialAd() { Console.WriteLine("AdMob: LoadInterstitialAd"); }
}
