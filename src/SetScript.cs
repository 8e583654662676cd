/*
 * Steps through three sets. Once this object has no children, an object named Set1 swaps Set1 for
 * Set2, one named Set2 swaps Set2 for Set3, and any other hides Set3 and activates GameFinish.
 */
using System;
using UnityEngine;

public class SetScript : MonoBehaviour {
	public GameObject Set1;

	public GameObject Set2;

	public GameObject Set3;

	public GameObject GameFinish;

	private void Start() {
	}

	private void Update() {
		if (base.transform.childCount == 0) {
			if (base.gameObject.name.Equals("Set1")) {
				this.Set1.SetActive(false);
				this.Set2.SetActive(true);
			} else if (base.gameObject.name.Equals("Set2")) {
				this.Set2.SetActive(false);
				this.Set3.SetActive(true);
			} else {
				this.Set3.SetActive(false);
				this.GameFinish.SetActive(true);
			}
		}
	}
}
