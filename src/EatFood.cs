/*
 * Destroys each Food-tagged object entering the trigger, and activates GameFinishGO once the Food
 * parent has no children left.
 */
using System;
using UnityEngine;

public class EatFood : MonoBehaviour {
	public GameObject Food;

	public GameObject GameFinishGO;

	public GameObject Timer;

	private void Start() {
	}

	private void Update() {
		if (this.Food.transform.childCount == 0) {
			this.GameFinishGO.SetActive(true);
		}
	}

	private void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag.Equals("Food"))
		{
			UnityEngine.Object.Destroy(col.gameObject);
		}
	}
}
