// Stand-in for the Standard Assets MotionBlur image effect: a renderer effect, not rebuilt. It only
// holds the blur amount that the game sets.
namespace UnityStandardAssets.ImageEffects {

	public class MotionBlur : UnityEngine.MonoBehaviour {
		public float blurAmount;
	}
}
