// A plain stand-in for the Unity engine, written for these scripts: not Unity's code.
// The objects of the loaded scene and their components; Engine.cs runs them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name ;
		internal bool Destroyed ;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a , Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a , b);
		public static bool operator != (Object a , Object b) => !(a == b);
		public override bool Equals (object other) => this == other as Object;
		public override int GetHashCode () => base.GetHashCode();
		static bool Gone (Object obj) => ReferenceEquals(obj , null) || obj.Destroyed;

		/// <summary>
		/// With t of 0 the object leaves the scene at once; Unity waits until the end of the
		/// current frame.
		/// </summary>
		public static void Destroy (GameObject obj , float t = 0f) {
			Engine.Destroy(obj , Time.time + t);
		}

		/// <summary>
		/// Copies only this object's components, and field by field, so copies share any referenced
		/// objects; Unity also copies child objects.
		/// </summary>
		public static GameObject Instantiate (GameObject original , Vector3 position , Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in original.Components) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.Add(clone);
			}
			return copy;
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public readonly Transform transform ;
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> Components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.Objects.Add(this);
		}

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new() => (T)Add(new T { gameObject = this });

		internal Component Add (Component c) {
			Components.Add(c);
			if (c is MonoBehaviour script) {
				script.Started = false;
				script.Send("Awake");
			}
			return c;
		}

		public T GetComponent<T> () => Components.OfType<T>().FirstOrDefault();

		public static GameObject Find (string name) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool Started ;

		public void StartCoroutine (IEnumerator routine) => Engine.Resume(this , routine);

		public void InvokeRepeating (string methodName , float time , float repeatRate) {
			Engine.Invokes.Add(new Engine.Repeat { Owner = this , Method = methodName , Due = Time.time + time , Rate = repeatRate });
		}

		// Calls a message method such as Start or OnTriggerEnter2D, private or not, when the script has one.
		internal void Send (string method , params object[] args) {
			GetType().GetMethod(method , BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this , BindingFlags.DoNotWrapExceptions , null , args , null);
		}
	}

	public class Transform : Component {

		public Vector3 position ;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent ;

		/// <summary>
		/// Adds the offset in world space; Unity's Translate without a Space argument moves along
		/// the object's own rotated axes.
		/// </summary>
		public void Translate (Vector3 translation) {
			position = new Vector3(position.x + translation.x , position.y + translation.y , position.z + translation.z);
		}
	}

	public class WaitForSeconds {

		internal readonly float Seconds ;

		public WaitForSeconds (float seconds) => Seconds = seconds;
	}

	public class HeaderAttribute : System.Attribute {

		public HeaderAttribute (string header) { }
	}

	public class SpaceAttribute : System.Attribute {

		public SpaceAttribute (float height) { }
	}
}
