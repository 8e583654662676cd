/*
 * After timer seconds, activates game, enables camera main and destroys its own GameObject, so
 * this runs once.
 */
using System;
using UnityEngine;

public class CutScript : MonoBehaviour {
	public GameObject game;

	public Camera main;

	public float timer;

	private float mTime;

	private void Update() {
		this.mTime += 1f * Time.deltaTime;
		if (this.mTime >= this.timer) {
			this.game.SetActive(true);
			this.main.enabled = true;
			UnityEngine.Object.Destroy(base.transform.gameObject);
		}
	}
}
