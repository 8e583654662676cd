/*
 * Copies CompareStringScript.score into its GUIText until the value reaches 100, then clears the
 * text, enables cam2, hides cute and shows target.
 */
using UnityEngine;

public class CageExitScript : MonoBehaviour {
	public Camera cam1;

	public Camera cam2;

	public GameObject cute;

	public GameObject target;

	private int score;

	private void Start() {
	}

	private void Update() {
		// After the threshold is reached, score is no longer refreshed, so this branch reruns
		// every frame.
		if (this.score >= 100) {
			base.guiText.text = string.Empty;
			this.cam2.enabled = true;
			this.cute.SetActive(false);
			this.target.SetActive(true);
		} else {
			this.score = CompareStringScript.score;
			base.guiText.text = "Score\n" + this.score;
		}
	}
}
