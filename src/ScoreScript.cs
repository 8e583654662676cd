/*
 * Each frame, shows CompareStringScript.score; at 100 or more, loads GameOver in the GetOut scene,
 * otherwise activates GameFinishGO, and destroys TextGO.
 */
using System;
using UnityEngine;

public class ScoreScript : MonoBehaviour {
	public GameObject GameFinishGO;

	public GameObject TextGO;

	private int score;

	private void Start() {
	}

	private void Update() {
		this.score = CompareStringScript.score;
		base.guiText.text = "Score\n" + this.score;
		// This branch repeats every frame while score stays at 100 or more.
		if (this.score >= 100) {
			if (Application.loadedLevelName.Equals("GetOut"))
			{
				Application.LoadLevel("GameOver");
			}
			else
			{
				this.GameFinishGO.gameObject.SetActive(true);
			}

			if (this.TextGO.gameObject != null) {
				UnityEngine.Object.Destroy(this.TextGO.gameObject);
			}
		}
	}
}
