/*
 * Shows a random A, B or C every three seconds and scores the letter placed in the static
 * resultText (CFScript writes it): +10 and the first AudioSource on a match, -10 and the second
 * otherwise. ScoreScript and CageExitScript read the static score.
 */
using System;
using UnityEngine;

public class CompareStringScript : MonoBehaviour {
	public GameObject CF;

	private int random;

	private static string mText;

	public static string resultText;

	public static int score;

	private float mTimer;

	private AudioSource[] audios;

	private AudioSource audio1;

	private AudioSource audio2;

	private void Start() {
		// Resetting the static score keeps a value from a previous scene from leaking into this
		// one.
		CompareStringScript.score = 0;
		this.GenerateText();
		this.audios = base.GetComponents<AudioSource>();
		this.audio1 = this.audios[0];
		this.audio2 = this.audios[1];
	}

	private void Update() {
		this.mTimer += Time.deltaTime * 1f;
		if (this.mTimer >= 3f) {
			this.mTimer = 0f;
			this.GenerateText();
			// If CF is still active when the prompt expires, no answer arrived in time, so 10 is
			// deducted.
			if (this.CF.gameObject.activeSelf) {
				CompareStringScript.score -= 10;
			}

			this.CF.gameObject.SetActive(true);
		}

		// Nulling resultText after judging makes each answer count once; with no answer it stays
		// null and nothing is scored.
		if (CompareStringScript.resultText != null) {
			if (CompareStringScript.mText.Equals(CompareStringScript.resultText)) {
				CompareStringScript.score += 10;
				this.audio1.Play();
			} else {
				CompareStringScript.score -= 10;
				this.audio2.Play();
			}

			CompareStringScript.resultText = null;
		}

		if (CompareStringScript.score < 0) {
			CompareStringScript.score = 0;
		}
	}

	private void GenerateText() {
		this.random = UnityEngine.Random.Range(0, 3);
		if (this.random == 0) {
			CompareStringScript.mText = "A";
		}

		if (this.random == 1) {
			CompareStringScript.mText = "B";
		}

		if (this.random == 2) {
			CompareStringScript.mText = "C";
		}

		base.guiText.text = "Press\n" + CompareStringScript.mText;
	}
}
