using UnityEngine;

public class LoadLevelScript : MonoBehaviour {
	public float mTimer;

	private float time;

	public string levelName;

	/// <summary>
	/// Loads levelName once mTimer seconds pass or on a primary mouse click, whichever comes first.
	/// </summary>
	private void Update() {
		this.time += 1f * Time.deltaTime;
		if (this.time >= this.mTimer || Input.GetMouseButtonDown(0)) {
			Application.LoadLevel(this.levelName);
		}
	}
}
