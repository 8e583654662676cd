/*
 * Copies each rendered frame to the destination through the ImageEffectBase material, also in edit
 * mode.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Sepia Tone"), ExecuteInEditMode]
public class SepiaToneEffect : ImageEffectBase {
	private void OnRenderImage(RenderTexture source, RenderTexture destination) {
		Graphics.Blit(source, destination, this.material);
	}
}
