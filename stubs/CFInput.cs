// Stand-in for the CFInput touch-button input plug-in: its on-screen buttons stand for keys, so it
// answers from the keys (Input).
using UnityEngine;

public static class CFInput {
	public static bool GetKey(KeyCode key) {
		return Input.GetKey(key);
	}

	public static bool GetKeyDown(KeyCode key) {
		return Input.GetKeyDown(key);
	}
}
