/*
 * Enemy that flies left at 7 units per second and starts its sounds once the player is within 16
 * units. Touching a Boy-tagged collider marks the player destroyed, triggers the player's Destroy
 * animation and plays the hit sound 0.4 seconds later. Start caches the player's transform and
 * animator, and Update runs CheckDistVod every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AirPlane : MonoBehaviour {

	Animator BoyAnim ;
	Animator MyAnim ;
	
	Transform PlayerTr ;
	
	float XMov , XMov2;
	float Dist ;

	AudioSource PlayerHit ;
	public AudioSource APlaneAudio ;
	bool IsColl , Isend;

	// Use this for initialization
	void Start () {

		PlayerTr = GameObject.Find("Player").transform ;
		BoyAnim = GameObject.Find("Player").GetComponent <Animator> ();

		MyAnim = GetComponent <Animator>();

	
	}

	void OnTriggerEnter2D(Collider2D Coll)
	{
		if (Coll.gameObject.tag == "Boy")
		{
			// The hit sound source is looked up by name when the collision happens, not in Start.
			PlayerHit = GameObject.Find("Hıt Grass").GetComponent <AudioSource>();
			IsColl = true ;
			Coll.gameObject.GetComponent <PlayerControls>().IsDestroy = true ;
			BoyAnim.SetTrigger("Destroy");

			StartCoroutine(PlayHitSound());
			// Turning off the trigger stops this block from running again.
			GetComponent <Collider2D>().enabled = false ;
		}
	}

	IEnumerator PlayHitSound()
	{
		yield return new WaitForSeconds(0.4f);
		PlayerHit.Play();

	}



	/// <summary>
	/// APlaneAudio is restarted whenever it stops while Isend is false. Isend becomes true only
	/// when this object's own AudioSource is started, and after that neither sound is restarted.
	/// Movement continues every frame while the player is in range.
	/// </summary>
	void CheckDistVod()
	{
		bool PlyS = GetComponent <AudioSource>().isPlaying;
		bool APlyS = APlaneAudio.isPlaying; 
		Dist = Vector3.Distance (transform.position , PlayerTr.position);
		if (Dist < 16f)
		{
			transform.Translate(new Vector3(-7f * Time.deltaTime , 0f , 0f)) ;
			if (!Isend)
			{
				if (!APlyS)
				{
					APlaneAudio.Play();
				}
				if (Dist < 16f && !PlyS)
				{
					GetComponent <AudioSource>().Play();
					Isend = true ;
				}
			}
		}
	}

	void Update () 
	{
		CheckDistVod();
	}
}
