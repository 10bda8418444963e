/*
 * From Start, checks every 0.39 seconds and restarts this object's AudioSource whenever it has
 * stopped, so the clip keeps looping.
 */
using UnityEngine;

public class AudioLooper : MonoBehaviour {
	AudioSource ThisAudio ;
	bool PlayBool ;
	// Use this for initialization
	void Start () {
		
		ThisAudio = GetComponent <AudioSource>();
		InvokeRepeating("LooperVod" , 0f , 0.39f);

		
	}
	
	void LooperVod()
	{
		PlayBool = ThisAudio.isPlaying ;
		if (!PlayBool)
		{
			ThisAudio.Play();
		}
	}
}
