using UnityEngine;

public class PauseGame : MonoBehaviour {
	private void Start() {
		// Setting Time.timeScale to zero on Start freezes time-scaled motion.
		Time.timeScale = 0f;
	}

	private void Update() {
	}
}
