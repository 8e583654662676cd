// Stand-in for the image-effect base class: a MonoBehaviour that gives its subclasses a material,
// a blank placeholder named after the effect.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour {
	private Material effectMaterial;

	public Material material {
		get { return this.effectMaterial ?? (this.effectMaterial = new Material(base.GetType().Name)); }
	}
}
