// A plain stand-in for the Unity engine, written for these scripts: not Unity's code.
// Engine is the host's side, not Unity's: it plays frames, delivers contacts and unloads the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Engine {

		public static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly List<Routine> Routines = new List<Routine>();
		internal static readonly List<Repeat> Invokes = new List<Repeat>();
		static readonly List<(GameObject Obj , float Due)> Destroys = new List<(GameObject , float)>();
		static int Frames ;

		class Routine { public MonoBehaviour Owner ; public IEnumerator Body ; public float Due ; public int Frame ; }
		internal class Repeat { public MonoBehaviour Owner ; public string Method ; public float Due , Rate ; }

		// One frame: Start for new scripts, then game time moves on, FixedUpdate, Update, routines, timers.
		public static void Step (float seconds) {
			foreach (MonoBehaviour script in Running()) {
				if (!script.Started) {
					script.Started = true;
					script.Send("Start");
				}
			}
			Frames++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Send("FixedUpdate");
			Send("Update");
			foreach (Routine r in Routines.ToArray()) {
				if (r.Frame < Frames && Time.time >= r.Due && Routines.Remove(r) && !r.Owner.Destroyed) {
					Resume(r.Owner , r.Body);
				}
			}
			Invokes.RemoveAll(r => r.Owner.Destroyed);
			foreach (Repeat r in Invokes.ToArray()) {
				for (; Time.time >= r.Due ; r.Due += r.Rate) {
					r.Owner.Send(r.Method);
				}
			}
			foreach (var d in Destroys.ToArray()) {
				if (Time.time >= d.Due && Destroys.Remove(d)) {
					Remove(d.Obj);
				}
			}
		}

		// Frames of 0.02 s until that much frame time has passed, paused or not.
		public static void Run (float seconds) {
			for (int i = (int)Math.Round(seconds / 0.02f) ; i > 0 ; i--) {
				Step(0.02f);
			}
		}

		// The target's OnTriggerEnter2D with other's collider, while both colliders are enabled.
		public static void Trigger (GameObject target , GameObject other) {
			Collider2D mine = target.GetComponent<Collider2D>(), theirs = other.GetComponent<Collider2D>();
			if (mine.enabled && theirs.enabled) {
				Send(target , "OnTriggerEnter2D" , theirs);
			}
		}

		public static void Collide (GameObject target , GameObject other , bool enter) {
			Send(target , enter ? "OnCollisionEnter2D" : "OnCollisionExit2D" , new Collision2D { gameObject = other });
		}

		// Unloads every object of the scene.
		public static void Clear () {
			Objects.Clear();
			Routines.Clear();
			Invokes.Clear();
			Destroys.Clear();
		}

		static List<MonoBehaviour> Running () {
			return Objects.Where(o => o.activeSelf).SelectMany(o => o.Components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
		}

		static void Send (string method) {
			foreach (MonoBehaviour script in Running()) {
				if (script.Started && !script.Destroyed && script.gameObject.activeSelf && script.enabled) {
					script.Send(method);
				}
			}
		}

		static void Send (GameObject target , string method , object arg) {
			foreach (MonoBehaviour script in target.Components.OfType<MonoBehaviour>().ToList()) {
				script.Send(method , arg);
			}
		}

		// Runs a routine up to its next yield: WaitForSeconds waits in game time, anything else one frame.
		internal static void Resume (MonoBehaviour owner , IEnumerator body) {
			if (body.MoveNext()) {
				float wait = (body.Current as WaitForSeconds)?.Seconds ?? 0f;
				Routines.Add(new Routine { Owner = owner , Body = body , Due = Time.time + wait , Frame = Frames });
			}
		}

		internal static void Destroy (GameObject obj , float due) {
			if (due <= Time.time) {
				Remove(obj);
			} else {
				Destroys.Add((obj , due));
			}
		}

		static void Remove (GameObject obj) {
			obj.Destroyed = obj.transform.Destroyed = true;
			obj.Components.ForEach(c => c.Destroyed = true);
			Objects.Remove(obj);
		}
	}

	public static class Time {

		public static float deltaTime , time ;
		public static float timeScale = 1f;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {

		static readonly Dictionary<string , int> Ints = new Dictionary<string , int>();

		public static int GetInt (string key) => Ints.TryGetValue(key , out int value) ? value : 0;

		public static void SetInt (string key , int value) => Ints[key] = value;

		public static void DeleteAll () => Ints.Clear();
	}

	// Records what the game asks for; the host loads the scene and ends the program.
	public static class Application {

		public static int loadedLevel ;
		public static bool HasQuit ;

		public static void LoadLevel (int index) => loadedLevel = index;

		public static void Quit () => HasQuit = true;
	}
}
