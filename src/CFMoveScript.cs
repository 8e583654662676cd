/*
 * Moves the Player-tagged object along its own left axis while A is held and along its right axis
 * while B is held, at one unit per second through Time.deltaTime; holding both cancels out.
 */
using UnityEngine;

public class CFMoveScript : MonoBehaviour {
	private GameObject Player;

	private Animator animator;

	private void Start() {
		this.Player = GameObject.FindGameObjectWithTag("Player");
		this.animator = this.Player.GetComponent<Animator>();
	}

	private void Update() {
		if (CFInput.GetKey(KeyCode.A)) {
			this.Player.transform.Translate(Vector3.left * Time.deltaTime);
		}

		if (CFInput.GetKey(KeyCode.B)) {
			this.Player.transform.Translate(Vector3.right * Time.deltaTime);
		}
	}
}
