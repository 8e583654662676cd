/*
 * Turns A, B and C key presses into answers for CompareStringKitchen. Each press writes its letter
 * to the static resultText, hides this object and raises the matching bool on the Player's
 * Animator. Once hidden, this object gets no Update calls until it is set active again.
 */
using UnityEngine;

public class CFKitchen : MonoBehaviour {
	private GameObject Player;

	private Animator animator;

	private void Start() {
		this.Player = GameObject.FindGameObjectWithTag("Player");
		this.animator = this.Player.GetComponent<Animator>();
	}

	/// <summary>
	/// The bools are cleared first each frame, but after a press the object is inactive, so the
	/// raised bool stays true until the next Update that runs here.
	/// </summary>
	private void Update() {
		this.animator.SetBool("A", false);
		this.animator.SetBool("B", false);
		this.animator.SetBool("C", false);
		if (CFInput.GetKeyDown(KeyCode.A)) {
			CompareStringKitchen.resultText = "A";
			base.gameObject.SetActive(false);
			this.animator.SetBool("A", true);
		}

		if (CFInput.GetKeyDown(KeyCode.B)) {
			CompareStringKitchen.resultText = "B";
			base.gameObject.SetActive(false);
			this.animator.SetBool("B", true);
		}

		if (CFInput.GetKeyDown(KeyCode.C)) {
			CompareStringKitchen.resultText = "C";
			base.gameObject.SetActive(false);
			this.animator.SetBool("C", true);
		}
	}
}
