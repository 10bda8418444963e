/*
 * Hazard that reacts to contact with a Boy-tagged collider. It turns off its own trigger, marks
 * the player destroyed, triggers the player's Destroy animation and plays the hit sound after 0.4
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrassEnemy : MonoBehaviour {

	Animator BoyAnim ;

	AudioSource PlayerHit ;
	void Start () {

		BoyAnim = GameObject.Find("Player").GetComponent <Animator> ();
	
	}
	

	void OnTriggerEnter2D(Collider2D Coll)
	{
		if (Coll.gameObject.tag == "Boy")
		{
			PlayerHit = GameObject.Find("Hıt Grass").GetComponent <AudioSource>();
			GetComponent <Collider2D>().enabled = false ;
			Coll.gameObject.GetComponent <PlayerControls>().IsDestroy = true ;
			BoyAnim.SetTrigger("Destroy");
			StartCoroutine(PlayHitSound());
		}
	}

	IEnumerator PlayHitSound()
	{
		// PlayerHit is assigned in the trigger before this coroutine starts, so it is set by the
		// time Play runs.
		yield return new WaitForSeconds(0.4f);
		PlayerHit.Play();

	}
}
