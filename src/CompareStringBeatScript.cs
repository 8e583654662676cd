/*
 * Runs a three-second prompt loop. GenerateText shows a random A, B or C, and Update scores any
 * letter another script writes to the static resultText: +10 with the first AudioSource on a
 * match, -10 with the second otherwise. resultText is set back to null after scoring, so each
 * answer counts once. A prompt that expires while CF is still active costs 10 before CF is shown
 * again, and score never stays below zero.
 */
using System;
using UnityEngine;

public class CompareStringBeatScript : MonoBehaviour {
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
		CompareStringBeatScript.score = 0;
		this.GenerateText();
		this.audios = base.GetComponents<AudioSource>();
		// GetComponents must return at least two AudioSources here, or the index into audios
		// throws.
		this.audio1 = this.audios[0];
		this.audio2 = this.audios[1];
	}

	private void Update() {
		this.mTimer += Time.deltaTime * 1f;
		if (this.mTimer >= 3f) {
			this.mTimer = 0f;
			this.GenerateText();
			if (this.CF.gameObject.activeSelf) {
				CompareStringBeatScript.score -= 10;
			}

			this.CF.gameObject.SetActive(true);
		}

		if (CompareStringBeatScript.resultText != null) {
			if (CompareStringBeatScript.mText.Equals(CompareStringBeatScript.resultText)) {
				CompareStringBeatScript.score += 10;
				this.audio1.Play();
			} else {
				CompareStringBeatScript.score -= 10;
				this.audio2.Play();
			}

			CompareStringBeatScript.resultText = null;
		}

		if (CompareStringBeatScript.score < 0) {
			CompareStringBeatScript.score = 0;
		}
	}

	private void GenerateText() {
		this.random = UnityEngine.Random.Range(0, 3);
		if (this.random == 0) {
			CompareStringBeatScript.mText = "A";
		}

		if (this.random == 1) {
			CompareStringBeatScript.mText = "B";
		}

		if (this.random == 2) {
			CompareStringBeatScript.mText = "C";
		}

		base.guiText.text = "Press : " + CompareStringBeatScript.mText;
	}
}
