using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The stand-in's state is static: the tests run one at a time, each from a fresh game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {

	/// <summary>
	/// Every piece of static state the tests touch goes back to its start value, so no test sees
	/// another's prefs, clock, level or ads.
	/// </summary>
	protected GameTest () {
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		Time.time = 0f;
		Time.timeScale = 1f;
		Application.loadedLevel = -1;
		Application.HasQuit = false;
		UnityAdManager.Counter = 0;
		Advertisement.Initialized = false;
		Advertisement.Shown.Clear();
	}

	protected static GameObject Obj (string name) => GameObject.Find(name);

	protected static T Find<T> (string name) => GameObject.Find(name).GetComponent<T>();

	protected static int Pref (string key) => PlayerPrefs.GetInt(key);

	protected static int Count (string name) => Engine.Objects.Count(o => o.name == name);

	// Level 1 with the jump power bought, after its first frame.
	protected static PlayerControls Level (int jumpPowerLev = 1500) {
		// Must be written before the scene is built, since the player reads it at start; 1500
		// gives a jump speed of 15.
		PlayerPrefs.SetInt("JumpPowerLev" , jumpPowerLev);
		Program.Level1Scene();
		Engine.Step(0.02f);
		return Find<PlayerControls>("Player");
	}

	protected static bool[] Shown (params GameObject[] objects) => objects.Select(o => o.activeSelf).ToArray();
}
