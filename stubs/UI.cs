// A plain stand-in for Unity's UI, written for these scripts: not Unity's code. Nothing is drawn.
namespace UnityEngine.UI {

	public class Text : Behaviour {

		public string text ;
	}

	public class Image : Behaviour {

		public Sprite sprite ;
		public float Alpha = 1f;

		// Keeps the alpha the image fades to.
		public void CrossFadeAlpha (float alpha , float duration , bool ignoreTimeScale) => Alpha = alpha;
	}
}
