/*
 * Ends a level when an object tagged "Boy" enters this trigger by muting the music, saving
 * progress, flagging victory on PlayerControls and starting a timed celebration. The coroutine
 * then plays sounds, spawns grass particles and shows the victory menu with stars read from
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class VictoryTrigger : MonoBehaviour {

	Animator BoyAnim;
	public Transform GrassMakePoint;
	public GameObject GrassParticleObj;
	public GameObject VictoryMenu;

	public Animator CamAnim;

	public AudioSource SetFlagSound;
	public AudioSource HaaSound;
	public AudioSource HitGrassSound;
	public AudioSource VictorySound;

	public int NextLevVal;

	[Space(3)]
	[Header("Check Star")]
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;
	public string StarPref;

	// Use this for initialization
	void Start () {
		// Caches the Animator on the object named "Player", which the trigger handler fires its
		// victory animation on.
		BoyAnim = GameObject.Find ("Player").GetComponent<Animator> ();
		}
	
	void OnTriggerEnter2D (Collider2D Coll)
	{
		if (Coll.gameObject.tag == "Boy") {
			AudioSource MusicSound;
			MusicSound = GameObject.Find ("Music Sound").GetComponent<AudioSource> ();
			MusicSound.volume = 0;
			SetLevVal ();
			PlayerControls PlayerContlsScript = Coll.GetComponent<PlayerControls> ();
			PlayerContlsScript.IsVictory = true;
			BoyAnim.SetTrigger ("IsVictory");
			StartCoroutine (MakeGrassParticleVod ());
			if (!HaaSound.isPlaying) {
				HaaSound.Play ();
			}
		}
	}

	void SetLevVal()
	{
		int LevelVal;
		LevelVal = PlayerPrefs.GetInt ("Lev");
		// Only raises the saved level: with NextLevVal 3 and "Lev" already 5, the value stays 5.
		if (LevelVal < NextLevVal) {
			PlayerPrefs.SetInt ("Lev", NextLevVal);
		}

	}

	IEnumerator MakeGrassParticleVod()
	{
		// Delays add up: flag sound at 0.2 s, grass hit, particles and camera at 0.5 s, victory
		// sound at 1.0 s, stars and menu at 1.5 s.
		yield return new WaitForSeconds (0.2f);
			if (!SetFlagSound.isPlaying) {
				SetFlagSound.Play ();
			}
		yield return new WaitForSeconds (0.3f);
			if (!HitGrassSound.isPlaying) {
				HitGrassSound.Play ();
			}
		Instantiate(GrassParticleObj, GrassMakePoint.position, GrassMakePoint.rotation);
		CamAnim.SetTrigger ("CamIsVictory");
		yield return new WaitForSeconds (0.5f);
		if (!VictorySound.isPlaying) {
			VictorySound.Play ();
		}
		yield return new WaitForSeconds (0.5f);
		CheckStars ();
		VictoryMenu.SetActive (true);	
	}

	void CheckStars()
	{
		int LevSc;

		LevSc = PlayerPrefs.GetInt(StarPref);

		// Stars accumulate by score: a saved 2 lights Star1 and Star2, and any other value lights
		// none.
		switch (LevSc) {
		case 1:
			Star1.SetActive (true);
			break;

		case 2:
			Star1.SetActive (true);
			Star2.SetActive (true);
			break;

		case 3:
			Star1.SetActive (true);
			Star2.SetActive (true);
			Star3.SetActive (true);
			break;
		}
	}
}
