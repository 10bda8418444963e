/*
 * Grass that moves up or down toward the Y position of the object named Moving Tr once the player
 * is within 6 units. It plays its movement sound at most on the first close frame. Start reparents
 * Moving Tr under Mini Grass, so the target then moves with Mini Grass.
 */
using UnityEngine;

public class MoverGrass : MonoBehaviour {

	Transform PlayerTr ;
	Transform MyTr ;
	Transform MovingTr, OutParent ;
	float YSpeed = 0.4f ;

	float Dist , RFloat ;


	AudioSource MovingAudio;

	bool IsAttacked ;

	// Use this for initialization
	void Start () {

		MovingAudio = GetComponent <AudioSource>();
		PlayerTr = GameObject.Find("Player").transform ;
		MyTr = transform ;
		MovingTr = GameObject.Find("Moving Tr").transform ;
		OutParent = GameObject.Find("Mini Grass").transform ;

		MovingTr.parent = OutParent ;
	
	}

	void CheckDistForAttack()
	{
		Dist = Vector3.Distance(MyTr.position , PlayerTr.position);
		if (Dist < 6f)
		{
			// SmoothDamp uses a smooth time of YSpeed (0.4 s), with RFloat holding the velocity
			// between frames. X and Z stay fixed.
			MyTr.position = new Vector3(MyTr.position.x ,
			                            Mathf.SmoothDamp(MyTr.position.y ,
			                                             MovingTr.position.y ,
			                                             ref RFloat ,
			                                             YSpeed) ,
			                            MyTr.position.z);
			// IsAttacked is set on the first in-range frame even when the sound was already
			// playing, so Play is only attempted on that frame.
			if (!IsAttacked && !MovingAudio.isPlaying)
			{
				MovingAudio.Play();
			}
			IsAttacked = true ;
		}
	}
	// Update is called once per frame
	void Update () {

		CheckDistForAttack();
	
	}
}
