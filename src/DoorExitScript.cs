using System;
using UnityEngine;

public class DoorExitScript : MonoBehaviour {
	public GameObject GameFinishGO;

	/// <summary>
	/// Plays this object's audio and activates GameFinishGO when an object named cu_cat enters.
	/// </summary>
	private void OnTriggerEnter(Collider col) {
		if (col.gameObject.name.Equals("cu_cat"))
		{
			base.audio.Play();
			this.GameFinishGO.gameObject.SetActive(true);
		}
	}
}
