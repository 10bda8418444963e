/*
 * Wraps Unity Ads. Start initializes the service. RewardedShowAd shows a rewarded placement, and a
 * finished view grants 20 coins and plays a sound. ShowVideo shows an interstitial whenever one is
 * ready, while ShowIntertitiVideo shows one only on every third call.
 */
using UnityEngine;
using UnityEngine.Advertisements ;
using UnityEngine.UI ;

public class UnityAdManager : MonoBehaviour 
{
	/// <summary>
	/// The field is static, so the count carries across instances and scene loads.
	/// </summary>
	public static int Counter = 0 ;
	// Use this for initialization
	void Start ()
	{
		string AdId = "YOUR_GAME_ID" ;
		Advertisement.Initialize (AdId , false);
	}
	
	public void RewardedShowAd()
	{
		if (Advertisement.IsReady ())
		{
			var Opt = new ShowOptions () ; 
			Opt.resultCallback = HandleResultForReward;
			Advertisement.Show ("runnerboyrewarded" , Opt);
		}
	}

	public void ShowVideo()
	{
		if (Advertisement.IsReady ())
		{
			Advertisement.Show ("runnerboyintertitiads");
		}
	}

	public void ShowIntertitiVideo()
	{
		Counter += 1 ;
		// For example, calls 1 and 2 only count. On call 3 the ad shows and the count resets if an
		// ad is ready; otherwise counting continues, and the next call that finds an ad ready
		// shows it.
		if (Advertisement.IsReady () && Counter >= 3)
		{
			Advertisement.Show ("runnerboyintertitiads");
			Counter = 0 ;
		}
	}

	void HandleResultForReward (ShowResult Result)
	{
		// Skipped or failed results grant nothing.
		switch (Result)
		{
		case (ShowResult.Finished):
			PlayerPrefs.SetInt ("Coin",PlayerPrefs.GetInt("Coin") + 20);
			GetComponent <AudioSource>().Play();
			
			break;
		}
	}
}
