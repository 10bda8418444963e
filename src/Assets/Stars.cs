/*
 * Collectible star. Start resets this run's total under PrefStar. A Boy touch adds StarVal to that
 * total, copies it to MenuPrefStar for the level menu, and plays the sound and the Keep animation.
 * The star then rises at 6 units per second until it is destroyed 3 s later.
 */
using UnityEngine;

public class Stars : MonoBehaviour {

	Animator StarAnim ;
	AudioSource KeepStarSound ;

	public int StarVal ;
	public string PrefStar ;
	public string MenuPrefStar ;

	bool IsKeep ;
	void Start () {
		PlayerPrefs.SetInt(PrefStar , 0);
		StarAnim = GetComponent <Animator>();
		KeepStarSound = GetComponent <AudioSource>();
	}

	void OnTriggerEnter2D(Collider2D Coll)
	{
		if (Coll.gameObject.tag == "Boy")
		{
			StarAnim.SetTrigger("Keep");
			IsKeep = true ;
			if(!KeepStarSound.isPlaying)
			{
				KeepStarSound.Play();
			}
			PlayerPrefs.SetInt(PrefStar , PlayerPrefs.GetInt(PrefStar) + StarVal) ;
			// The menu value is overwritten with this run's total, so a replay that collects fewer
			// stars lowers it.
			PlayerPrefs.SetInt(MenuPrefStar , PlayerPrefs.GetInt(PrefStar)) ;
			Destroy(gameObject , 3f);

		}
	}
	
	// Update is called once per frame
	void Update () {

		if (IsKeep)
		{
			transform.Translate(new Vector3(0f , 6f * Time.deltaTime , 0f));
		}
	
	}
}
