/*
 * Picks this renderer's material from the character value saved in PlayerPrefs, and lets Escape
 * return to LevelSelect from any other scene.
 */
using System;
using UnityEngine;

public class SkinSelect : MonoBehaviour {
	public Material mat1;

	public Material mat2;

	public Material mat3;

	public Material mat4;

	public Material mat5;

	public Material mat6;

	public Material mat7;

	public Material mat8;

	private void Start() {
		// With no saved key the default c1 gives mat1; a value other than c1 through c8 leaves the
		// material unchanged.
		string character = PlayerPrefs.GetString("character", "c1");
		if (character.Equals("c1")) {
			base.renderer.material = this.mat1;
		} else if (character.Equals("c2")) {
			base.renderer.material = this.mat2;
		} else if (character.Equals("c3")) {
			base.renderer.material = this.mat3;
		} else if (character.Equals("c4")) {
			base.renderer.material = this.mat4;
		} else if (character.Equals("c5")) {
			base.renderer.material = this.mat5;
		} else if (character.Equals("c6")) {
			base.renderer.material = this.mat6;
		} else if (character.Equals("c7")) {
			base.renderer.material = this.mat7;
		} else if (character.Equals("c8")) {
			base.renderer.material = this.mat8;
		}
	}

	private void Update() {
		// The scene check keeps Escape from reloading LevelSelect while it is already loaded.
		if (Input.GetKeyDown(KeyCode.Escape) && !Application.loadedLevelName.Equals("LevelSelect")) {
			Application.LoadLevel("LevelSelect");
		}
	}
}
