/*
 * Key N loads LevelSelect and key B loads MainMenu; when the app resumes from pause, an
 * interstitial is shown through AdMediator.
 */
using UnityEngine;

public class CFSelect : MonoBehaviour {
	private void Start() {
	}

	private void Update() {
		if (CFInput.GetKeyDown(KeyCode.N))
		{
			Application.LoadLevel("LevelSelect");
		}

		if (CFInput.GetKeyDown(KeyCode.B))
		{
			Application.LoadLevel("MainMenu");
		}
	}

	private void OnApplicationPause(bool paused){
		if (!paused) {
			AdMediator.showInterstitial ();
		}
	}
}
