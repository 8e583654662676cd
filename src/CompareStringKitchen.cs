/*
 * Drives the prompt game read by ScoreKitchen. Every three seconds GenerateText shows a random A,
 * B or C. Update judges the letter written to the static resultText, which CFKitchen sets. A match
 * spawns obj1, obj2 or obj3 at target's position and local rotation, adds 10 and plays the first
 * AudioSource; a mismatch subtracts 10 and plays the second.
 */
using System;
using UnityEngine;

public class CompareStringKitchen : MonoBehaviour {
	public GameObject CF;

	private int random;

	private static string mText;

	public static string resultText;

	public static int score;

	private float mTimer;

	public GameObject obj1;

	public GameObject obj2;

	public GameObject obj3;

	public GameObject target;

	private AudioSource[] audios;

	private AudioSource audio1;

	private AudioSource audio2;

	private void Start() {
		// score is static, so it must be reset here or a value from an earlier scene would carry
		// over.
		CompareStringKitchen.score = 0;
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
			// An expired prompt with CF still active was never answered, so it costs 10 before CF
			// is reactivated for the new prompt.
			if (this.CF.gameObject.activeSelf) {
				CompareStringKitchen.score -= 10;
			}

			this.CF.gameObject.SetActive(true);
		}

		if (CompareStringKitchen.resultText != null) {
			if (CompareStringKitchen.mText.Equals(CompareStringKitchen.resultText)) {
				if (CompareStringKitchen.mText.Equals("A")) {
					UnityEngine.Object.Instantiate(this.obj1, this.target.transform.position, this.target.transform.localRotation);
				} else if (CompareStringKitchen.mText.Equals("B")) {
					UnityEngine.Object.Instantiate(this.obj2, this.target.transform.position, this.target.transform.localRotation);
				} else if (CompareStringKitchen.mText.Equals("C")) {
					UnityEngine.Object.Instantiate(this.obj3, this.target.transform.position, this.target.transform.localRotation);
				}

				CompareStringKitchen.score += 10;
				this.audio1.Play();
			} else {
				CompareStringKitchen.score -= 10;
				this.audio2.Play();
			}

			CompareStringKitchen.resultText = null;
		}

		// The clamp runs after every change in the frame; at 0, a miss gives -10, which is reset
		// to 0.
		if (CompareStringKitchen.score < 0) {
			CompareStringKitchen.score = 0;
		}
	}

	private void GenerateText() {
		this.random = UnityEngine.Random.Range(0, 3);
		if (this.random == 0) {
			CompareStringKitchen.mText = "A";
		}

		if (this.random == 1) {
			CompareStringKitchen.mText = "B";
		}

		if (this.random == 2) {
			CompareStringKitchen.mText = "C";
		}

		base.guiText.text = "Press\n" + CompareStringKitchen.mText;
	}
}
