/*
 * Splash sequence. The image is hidden in Awake, fades in over 0.7 s starting 1.2 s after Start,
 * and fades out over 1 s at 6.2 s. Scene 1 loads at 11.2 s. Update re-issues the fade on every
 * frame toward the alpha that IsStart selects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI ;

public class Splash : MonoBehaviour {

	bool IsStart ;

	Image SplashImg ;

	void Awake()
	{
		SplashImg = GetComponent <Image>() ;
		// A 0.01 s fade makes the image effectively invisible from the first frame.
		SplashImg.CrossFadeAlpha(0f , 0.01f , false);
	}

	// Use this for initialization
	void Start () {
	
		StartCoroutine(SetIsStart());
	}
	
	// Update is called once per frame
	void Update () {
	
		if (IsStart)
		{
			SplashImg.CrossFadeAlpha(1f , 0.7f , false);
		}else if (!IsStart)
		{
			SplashImg.CrossFadeAlpha(0f , 1f , false);

		}
	}

	IEnumerator SetIsStart()
	{
		yield return new WaitForSeconds(1.2f);
		IsStart = true ;

		yield return new WaitForSeconds(5f);
		IsStart =false ;
		yield return new WaitForSeconds(5f);

		Application.LoadLevel(1);
	}
}
