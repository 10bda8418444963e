/*
 * Collects a coin when a Boy-tagged collider enters the trigger. It adds one to the saved Coin
 * count, plays its sound and animation, and destroys itself 3 seconds later.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {

	Animator CoinAnim ;

	AudioSource CoinAudio ;
	void Start () {

		CoinAnim = GetComponent <Animator> ();
		CoinAudio = GetComponent <AudioSource>();
	}
	

	void OnTriggerEnter2D(Collider2D Coll)
	{
		if (Coll.gameObject.tag == "Boy")
		{
			// The collider is turned off first so that further overlaps during the 3-second wait
			// do not count the coin again.
			GetComponent <Collider2D> ().enabled = false ;
			if (!CoinAudio.isPlaying)
			{
				CoinAudio.Play();
			}
			PlayerPrefs.SetInt ("Coin",PlayerPrefs.GetInt("Coin") + 1);
			CoinAnim.SetInteger ("CoinZone" , 1);
			Destroy (gameObject , 3f);
		}
	}
}
