// Stand-in for the ad service (AdMediator), which is not rebuilt: an interstitial is only printed.
using System;

public static class AdMediator {
	public static void showInterstitial() {
		Console.WriteLine("AdMediator: interstitial shown");
	}
}
