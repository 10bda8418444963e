/*
 * Runner player. While alive and not victorious it moves right at RunSpeed, and the camera stays 7
 * units ahead. The orthographic size blends toward 5.12, or toward 4.7 after death. JumpVod forces
 * upward velocity for 0.3 s through FixedUpdate and blocks another jump for a further 0.4 s.
 * IsDestroy is set here when the player falls below -2.3, and by enemy scripts on contact. Once it
 * is set, running stops, the music is muted and the destroy menu appears after 3 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerControls : MonoBehaviour {

	bool IsStart ;

	public bool IsDestroy ;

	[Space(3)]
	[Header("Positions")]
	public float RunSpeed = 20f;
	public float GravityVal = 0.003f ;
	float CamSizeSmoothVal = 4f ;

	[Space(3)]
	[Header("Camera")]
	public Transform CamTr ;
	float LerpVal , LerpVal2;
	public float SmoothVal ;


	[Space(3)]
	[Header("Jump Controls")]
	public float JumpSpeed ;
	public bool IsGround;
	public bool IsJump ;
	public int JumpCount ;
	Animator PlayerAnim ;
	Rigidbody2D PlayerRigid ;
	public AudioSource JumpSound , HaaaSound ;

	int GrassCount;


	[Header("Grass Particle")]
	[Space(3)]
	public GameObject GrassParticle ;
	public Transform GrassMakeTr ;


	[Space(3)]
	[Header("Destroy Controls")]
	public GameObject DestroyMenu ;
	int DestroyCount;

	AudioSource OutY;


	[Space(3)]
	[Header("Victory Controls")]
	public bool IsVictory ;



	void RunPos()
	{
		if (IsStart && !IsDestroy && !IsVictory)
		{
			transform.Translate(new Vector3(RunSpeed * Time.deltaTime , 0f , 0f));
		}
	}

	/// <summary>
	/// Maps the saved JumpPowerLev to an upward speed; for example, 1600 gives 16. Any other value
	/// keeps the Inspector's JumpSpeed. It runs in Awake, so the speed is set before the first
	/// FixedUpdate.
	/// </summary>
	void SetJumpPower()
	{
		int GetPref = PlayerPrefs.GetInt("JumpPowerLev");
		switch(GetPref)
		{
		case 1500 :
			JumpSpeed = 15f ;
			break ;

		case 1600 :
			JumpSpeed = 16f ;
			break ;

		case 1700 :
			JumpSpeed = 17f ;
			break ;

		case 1800 :
			JumpSpeed = 18f ;
			break ;


		}
	}

	void Awake()
	{
		SetJumpPower();
	}

	void CameraControl()
	{
		CamTr.GetComponent <Camera>().orthographicSize = Mathf.Clamp(
			CamTr.GetComponent <Camera>().orthographicSize ,
			4f , 5.12f) ;
		if (IsStart)
		{
		CamTr.position = new Vector3(transform.position.x + 7f , 
		                             CamTr.position.y , CamTr.position.z) ;
		}

		if (!IsDestroy)
		{
			// The Lerp factor 0.02*Time.time grows with time since start. At 10 s each frame
			// closes 20% of the gap, and from 50 s on the factor is clamped to 1, so the size
			// jumps straight to 5.12.
			CamSizeSmoothVal = Mathf.Lerp(CamSizeSmoothVal , 5.12f , 0.02f * Time.time);
		}else if (IsDestroy)
		{
			CamSizeSmoothVal = Mathf.Lerp(CamSizeSmoothVal , 4.7f , 0.015f * Time.time);
			// Another delayed coroutine starts on each frame while the player is destroyed. The
			// first one shows the menu 3 s after death.
			StartCoroutine(ShowDestroyMenu());
			// The music object is found by name and silenced through its volume, not stopped.
			AudioSource MusSound = GameObject.Find("Music Sound").GetComponent <AudioSource>();
			MusSound.volume = 0f ;
		}

		CamTr.GetComponent <Camera>().orthographicSize = CamSizeSmoothVal ;
	}

	IEnumerator ShowDestroyMenu()
	{
		yield return new WaitForSeconds(3f);
		DestroyMenu.SetActive(true);
	}

	public void JumpVod()
	{
		// JumpCount stays 1 from the press until 0.7 s later, and it is the only jump gate:
		// IsGround is not checked.
		if (JumpCount == 0)
		{
			if (!IsDestroy)
			{
				JumpCount = 1 ;
				// Setting GrassCount to 1 arms the landing effect for the next Grass contact in
				// OnCollisionEnter2D.
				GrassCount = 1;
				HaaaSound.Play();
				IsJump = true ;
				PlayerAnim.SetInteger("MoveZone" , 1) ;
				
				StartCoroutine(Jump()) ;
			}
		}
	}

	/// <summary>
	/// From 0 to 0.3 s IsJump is true, so FixedUpdate holds vertical velocity at JumpSpeed. After
	/// that the animation returns to 0 and gravity takes over, and at 0.7 s jumping is allowed
	/// again.
	/// </summary>
	IEnumerator Jump()
	{
		yield return new WaitForSeconds(0.3f);
		IsJump = false ;
		PlayerAnim.SetInteger("MoveZone" , 0);

		yield return new WaitForSeconds(0.4f);
		JumpCount = 0;
	}
	// Use this for initialization
	void Start () {

		OutY = GameObject.Find("Out Y Sound").GetComponent <AudioSource>();
		IsGround = true ;
		PlayerRigid = GetComponent <Rigidbody2D>() ;
		PlayerAnim = GetComponent <Animator>() ;

		IsStart = true ;
	}

	void CheckYForDestroy()
	{
		float YVal = transform.position.y ;
		// The sound and the DestroyOutY trigger fire only when this check is the first to set
		// IsDestroy, so deaths caused by enemies skip them.
		if (YVal < -2.3f)
		{
			if (!IsDestroy)
			{
				StartCoroutine(PlayOutYSound());
				PlayerAnim.SetTrigger("DestroyOutY");
			}
			IsDestroy = true ;
		}
	}

	IEnumerator PlayOutYSound()
	{
		yield return new WaitForSeconds(0.002f);
		if (!OutY.isPlaying)
		{
			OutY.Play();
		}
	}
	// Update is called once per frame
	void Update () {

		CheckYForDestroy();
		// Keeps the particle spawn point 0.7 to the right of and 1 below the player.
		GrassMakeTr.position = new Vector3(transform.position.x + 0.7f ,
		                                   transform.position.y - 1f ,
		                                   GrassMakeTr.position.z) ;
		RunPos();
		CameraControl();

	}

	void FixedUpdate()
	{
		if (IsJump)
		{
			// Only the vertical velocity is overwritten on each physics step; the horizontal
			// velocity is kept.
			PlayerRigid.velocity = new Vector2(PlayerRigid.velocity.x , JumpSpeed) ;
		}
	}

	void OnCollisionEnter2D(Collision2D Coll2)
	{
		if (Coll2.gameObject.tag == "Grass")
		{
		    IsGround = true ;
			// The effect spawns only on the first Grass contact after a jump, then GrassCount
			// disarms it. The clone is destroyed after 2 s.
			if (GrassCount == 1)
			{
				GameObject ClonePlyrGrass = Instantiate(GrassParticle , GrassMakeTr.position , GrassMakeTr.rotation) as GameObject ;
				Destroy(ClonePlyrGrass , 2f);
				if (!JumpSound.isPlaying)
				{
					JumpSound.Play();
				}

				GrassCount = 0;
			}
		}
	}

	void OnCollisionExit2D(Collision2D Coll2)
	{
		// Leaving any collision clears IsGround, not only leaving Grass.
		IsGround = false ;
	}



}
