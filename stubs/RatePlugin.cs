// Stand-in for the store rating page (RatePlugin), which is not rebuilt: opening it is only printed.
using System;

public static class RatePlugin {
	public static void show(string appId) {
		Console.WriteLine("RatePlugin: rating page opened for " + appId);
	}
}
