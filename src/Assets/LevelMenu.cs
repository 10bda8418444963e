/*
 * In-level menu. Each frame it shows the saved coin count and applies the saved Sound and Music
 * flags to the listener volume, the button sprites and the music source. Pause and resume work
 * through Time.timeScale. The toggle methods only flip the saved flags, and the next Update
 * applies the change.
 */
using UnityEngine;
using UnityEngine.UI ;

public class LevelMenu : MonoBehaviour {
	
	[Space(3)]
	[Header("Coin")]
	public Text CoinText; 


	[Space(3)]
	[Header("Sound Controls")]
	public Sprite[] SoundSp , MusicSp ;
	public Image SoundImg , MusicImg ;
	
	public AudioSource MusicSound ;

	public GameObject LoadingObj ;


	void Start () {
	
	}

	public void PauseVod()
	{
		Time.timeScale = 0f ;
	}

	public void ResumVod()
	{
		Time.timeScale = 1f ;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Adding the int to string.Empty turns the count into text.
		CoinText.text = string.Empty + PlayerPrefs.GetInt("Coin") ;
		SoundControlsVod();
	}

	void SoundControlsVod()
	{
		// Stored values other than 0 or 1 leave the sprites, volume and music unchanged.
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
	/// Switches between 0 and 1. Any other stored value is left as it is.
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
		// timeScale is global and stays set across scene loads, so it is reset here to keep a
		// level loaded from the paused menu from starting frozen.
		Application.LoadLevel(LevNum);
		Time.timeScale = 1f ;
		LoadingObj.SetActive(true);
	}
	
}
