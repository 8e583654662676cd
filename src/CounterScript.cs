/*
 * Counts timeCount down and shows it as "Timer" plus m:ss on the GUIText; the inspector value is
 * in minutes. When both parts reach zero, counting stops, gameOver is activated, 00:00 is shown
 * and the main camera's audio is stopped.
 */
using System;
using UnityEngine;

public class CounterScript : MonoBehaviour {
	public float timeCount;

	private float mMin;

	private float mSec;

	private string minStr;

	private string secStr;

	public GameObject gameOver;

	private bool endGame;

	private bool active = true;

	private void Start() {
		// Converts minutes to seconds, e.g. 2 becomes 120.
		this.timeCount *= 60f;
	}

	private void Update() {
		if (this.active) {
			this.timeCount -= Time.deltaTime;
			this.mMin = this.timeCount / 60f;
			this.mSec = this.timeCount % 60f;
			this.minStr = (int)this.mMin + string.Empty;
			this.secStr = (int)this.mSec + string.Empty;
			// Under ten seconds the seconds get a leading zero; 117.3 shows as 1:57, 67.3 as
			// 1:07.
			if (this.mSec < 10f) {
				base.guiText.text = "Timer\n" + this.minStr.Substring(0, 1) + ":0" + this.secStr.Substring(0, 1);
			} else {
				base.guiText.text = "Timer\n" + this.minStr.Substring(0, 1) + ":" + this.secStr.Substring(0, 2);
			}
		}

		// Clearing active together with setting endGame makes the game-over steps run only once,
		// after which the display is no longer updated.
		if (this.mMin <= 0f && this.mSec <= 0f && this.active) {
			this.active = false;
			this.endGame = true;
		}

		if (this.endGame) {
			this.endGame = false;
			this.gameOver.transform.gameObject.SetActive(true);
			base.guiText.text = "Timer\n00:00";
			Camera.main.audio.Stop();
		}
	}
}
