/*
 * Enemy that reacts to a Boy-tagged touch by marking the player destroyed, triggering the player's
 * Destroy animation and its own IsAttack animation, and playing its sound. It plays the hit sound
 * 0.4 s later. IsColl then makes Update glide it toward the object named Enemy Tr.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AngryApples : MonoBehaviour {

	Animator BoyAnim ;
	Animator MyAnim ;

	float XMov , XMov2 ;

	AudioSource PlayerHit ;
	
	bool IsColl ;

	// Use this for initialization
	void Start () {

		BoyAnim = GameObject.Find("Player").GetComponent <Animator> ();
		MyAnim = GetComponent <Animator>();

	}
	
	void OnTriggerEnter2D(Collider2D Coll)
	{
		if (Coll.gameObject.tag == "Boy")
		{
			PlayerHit = GameObject.Find("Hıt Grass").GetComponent <AudioSource>();
			IsColl = true ;
			Coll.gameObject.GetComponent <PlayerControls>().IsDestroy = true ;
			BoyAnim.SetTrigger("Destroy");
			MyAnim.SetBool("IsAttack" , true);

			StartCoroutine(PlayHitSound());
			GetComponent <Collider2D>().enabled = false ;
			GetComponent <AudioSource> ().Play() ;
		}
	}
	
	IEnumerator PlayHitSound()
	{
		yield return new WaitForSeconds(0.4f);
		PlayerHit.Play();

	}
	void Update () 
	{
		if (IsColl)
		{
			// Looked up by name on every frame after the hit.
			Transform EnemyTr = GameObject.Find("Enemy Tr").transform ;
			// The smooth time is 4*deltaTime, about 0.067 s at 60 fps, so the apple reaches the
			// target almost at once. XMov and XMov2 carry the velocity on each axis between
			// frames.
			transform.position = new Vector2(Mathf.SmoothDamp(transform.position.x , EnemyTr.position.x , ref XMov , 4f * Time.deltaTime) 
			                                 , Mathf.SmoothDamp(transform.position.y , EnemyTr.position.y , ref XMov2 , 4f * Time.deltaTime)) ;
		}

	}
}
