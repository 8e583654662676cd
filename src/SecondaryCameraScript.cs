using UnityEngine;

public class SecondaryCameraScript : MonoBehaviour {
	private void Start() {
		// Disables Camera.main once on Start, leaving rendering to other enabled cameras.
		Camera.main.enabled = false;
	}

	private void Update() {
	}
}
