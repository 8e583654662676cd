using UnityEngine;

public class LevelCompleteScript : MonoBehaviour {
	public GameObject GameFinishGo;

	private bool adshowed;

	/// <summary>
	/// While GameFinishGo is active, the loaded level is marked completed every frame, but adshowed
	/// limits the interstitial to one.
	/// </summary>
	private void Update() {
		if (this.GameFinishGo.gameObject.activeSelf) {
			MadLevelManager.MadLevelProfile.SetCompleted(Application.loadedLevelName, true);
			if (!this.adshowed) {
				AdMediator.showInterstitial ();
				this.adshowed = true;
			}			
		}
	}

	/// <summary>
	/// Resuming the app from pause also shows an interstitial.
	/// </summary>
	private void OnApplicationPause(bool paused){
		if (!paused) {
			AdMediator.showInterstitial ();
		}
	}
}
