using UnityEngine;

public class LookatScript : MonoBehaviour {
	public Transform target;

	private void Start() {
	}

	private void Update() {
		// Points this object's forward axis at target every frame.
		base.transform.LookAt(this.target);
	}
}
