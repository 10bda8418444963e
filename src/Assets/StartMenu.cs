/*
 * Main menu. On first launch it seeds default coins, jump power and sound settings. Each frame it
 * applies the saved Sound and Music flags to the listener volume, the button sprites and the
 * music. The toggle methods flip those flags, and ExitVod quits.
 */
using UnityEngine;
using UnityEngine.UI ;

public class StartMenu : MonoBehaviour {

	[Space(3)]
	[Header("Coin")]
	public Text CoinText; 

	[Header("Sound Controls")]
	[Space(3)]
	public Sprite[] SoundSp , MusicSp ;
	public Image SoundImg , MusicImg ;

	public AudioSource MusicSound ;


	// Use this for initialization
	void Start () {
	
		int CurStartZone = PlayerPrefs.GetInt("StartZone");
		// StartZone reads 0 until it has been written, so the defaults (50 coins, jump power 1500,
		// sound and music on) are applied only while it is below 5. Writing 5 afterwards stops
		// them from being seeded again on later launches.
		if (CurStartZone < 5)
		{
			PlayerPrefs.SetInt("Coin" , 50);
			PlayerPrefs.SetInt("JumpPowerLev" , 1500);
			PlayerPrefs.SetInt("Sound" , 1);
			PlayerPrefs.SetInt("Music" , 1);
		}

		PlayerPrefs.SetInt("StartZone" , 5);
	}

	// Update is called once per frame
	void Update () {

		SoundControlsVod();
	}

	public void ExitVod()
	{
		Application.Quit();
	}

	void SoundControlsVod()
	{
		// Sound 0 mutes everything through AudioListener.volume, and 1 restores full volume.
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			SoundImg.sprite = SoundSp[0] ;
			AudioListener.volume = 0f ;
		}else if(PlayerPrefs.GetInt("Sound") == 1)
		{
			SoundImg.sprite = SoundSp[1] ;
			AudioListener.volume = 1f ;
		}

		if (PlayerPrefs.GetInt("Music") == 0)
		{
			MusicImg.sprite = MusicSp[0] ;
			// Music 0 pauses the menu track, and 1 starts it if it is not already playing.
			MusicSound.Pause();
		}else if(PlayerPrefs.GetInt("Music") == 1)
		{
			MusicImg.sprite = MusicSp[1] ;

			if (!MusicSound.isPlaying)
			{
				MusicSound.Play();
			}

		}
	}


	/// <summary>
	/// Switches between 0 and 1. Any other stored value is left unchanged.
	/// </summary>
	public void SetSoundVal()
	{
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			PlayerPrefs.SetInt("Sound" , 1);
		}else if(PlayerPrefs.GetInt("Sound") == 1)
		{
			PlayerPrefs.SetInt("Sound" , 0);
		}
	}

	public void SetMusicVal()
	{
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			PlayerPrefs.SetInt("Music" , 1);
		}else if(PlayerPrefs.GetInt("Music") == 1)
		{
			PlayerPrefs.SetInt("Music" , 0);
		}
	}
	
	public void LoadLev(int LevNum)
	{
		Application.LoadLevel(LevNum);
	}
}
