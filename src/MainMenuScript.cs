/*
 * Keypad Enter loads CatSelect, L calls RatePlugin.show, M shows an interstitial through
 * AdMediator, and Escape quits the application.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	private void Update() {
		if (CFInput.GetKeyDown(KeyCode.KeypadEnter))
		{
			Application.LoadLevel("CatSelect");
		}

		if (CFInput.GetKeyDown(KeyCode.L))
		{
			RatePlugin.show("com.rentenex.realcatsimulator");
		}

		if (CFInput.GetKeyDown(KeyCode.M))
		{
			AdMediator.showInterstitial();
		}

		if (CFInput.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
