/*
 * Each frame, shows CompareStringKitchen.score; at 100 or more, loads GameOver if the scene is
 * GetOut, otherwise activates GameFinishGO, then destroys TextGO.
 */
using System;
using UnityEngine;

public class ScoreKitchen : MonoBehaviour {
	public GameObject GameFinishGO;

	public GameObject TextGO;

	private int score;

	private void Start() {
	}

	/// <summary>
	/// The threshold branch repeats every frame while score stays at 100 or more.
	/// </summary>
	private void Update() {
		this.score = CompareStringKitchen.score;
		base.guiText.text = "Score\n" + this.score;
		if (this.score >= 100) {
			if (Application.loadedLevelName.Equals("GetOut")) {
				Application.LoadLevel("GameOver");
			} else {
				this.GameFinishGO.gameObject.SetActive(true);
			}

			if (this.TextGO.gameObject != null) {
				UnityEngine.Object.Destroy(this.TextGO.gameObject);
			}
		}
	}
}
