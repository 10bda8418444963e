// A plain stand-in for the Unity engine, written for these scripts: not Unity's code.
// Components that keep what the scripts set: no sound, physics or drawing is done.
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioSource : Behaviour {

		public float volume = 1f;
		public bool isPlaying ;

		public void Play () => isPlaying = true;

		public void Pause () => isPlaying = false;
	}

	public static class AudioListener {

		public static float volume = 1f;
	}

	public class Animator : Behaviour {

		// What the scripts set, by parameter name; a trigger is kept as true.
		public readonly Dictionary<string , object> Values = new Dictionary<string , object>();

		public void SetTrigger (string name) => Values[name] = true;

		public void SetInteger (string name , int value) => Values[name] = value;

		public void SetBool (string name , bool value) => Values[name] = value;
	}

	public class Camera : Behaviour {

		public float orthographicSize = 5f;
	}

	public class Rigidbody2D : Component {

		public Vector2 velocity ;
	}

	public class Collider2D : Behaviour { }

	public class Collision2D {

		public GameObject gameObject ;
	}

	public class MeshRenderer : Component {

		public Material material = new Material();
	}

	public class Material : Object {

		public readonly Dictionary<string , Vector2> TextureOffsets = new Dictionary<string , Vector2>();

		public void SetTextureOffset (string name , Vector2 value) => TextureOffsets[name] = value;
	}

	public class Sprite : Object { }
}
