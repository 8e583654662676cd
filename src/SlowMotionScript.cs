using UnityEngine;

public class SlowMotionScript : MonoBehaviour {
	public string mAnimationName;

	public float mSpeed;

	private void Start() {
		// Sets the named legacy Animation state's speed once, e.g. 0.5 plays it at half speed.
		base.transform.animation[this.mAnimationName].speed = this.mSpeed;
	}
}
