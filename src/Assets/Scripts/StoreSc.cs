/*
 * Runs a shop screen where saved coins buy one of three jump power levels, with all state kept in
 * PlayerPrefs under "Coin" and "JumpPowerLev". Each public buy method checks the coin balance,
 * deducts the price and records the level, then spawns a timed confirmation or a not-enough-coins
 * popup. Update reads the saved values back every frame to refresh the coin label and the upgraded
 * markers, so a purchase appears on the next frame without any direct call between the methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreSc : MonoBehaviour {

	[Header("Coin")]
	[Space(3)]
	public Text CoinText;

	[Header("Store")]
	[Space(3)]
	public GameObject NotEnoughObj;
	public GameObject NowUpgradedObj;
	public GameObject BlackBGObj;
	public GameObject IsUpgraded1600Obj;
	public GameObject IsUpgraded1700Obj;
	public GameObject IsUpgraded1800Obj;

	public Transform ErrorMakeTr;
	public Transform UpgradedMakeTr;

	/// <summary>
	/// Holds the latest not-enough-coins popup; while it exists, further failed purchases spawn
	/// nothing, and once Destroy removes it after two seconds Unity's null comparison lets the next
	/// popup through.
	/// </summary>
	GameObject NullErrorObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		CheckJumpLev ();
		CoinText.text = string.Empty + PlayerPrefs.GetInt ("Coin");
	}

	void CheckJumpLev()
	{
		int CheckJumpPowerLev;
		CheckJumpPowerLev = PlayerPrefs.GetInt ("JumpPowerLev");

		// Markers accumulate by tier: a saved 1700 turns on both the 1600 and 1700 markers, while
		// any other value, including 0 for an unset key, changes nothing.
		switch (CheckJumpPowerLev) 
		{
		case 1600:
			IsUpgraded1600Obj.SetActive (true);
			break;

		case 1700:
			IsUpgraded1600Obj.SetActive (true);
			IsUpgraded1700Obj.SetActive(true);
			break;

		case 1800:
			IsUpgraded1600Obj.SetActive (true);
			IsUpgraded1700Obj.SetActive(true);
			IsUpgraded1800Obj.SetActive(true);
			break;

		}
	}

	public void BuyLevel1600Vod()
	{
		int BuyCoinVal;

		BuyCoinVal = PlayerPrefs.GetInt ("Coin");
		if (BuyCoinVal >= 200) 
		{
			PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 200);
			PlayerPrefs.SetInt ("JumpPowerLev", 1600);
			GameObject bg;
			// The dark background and the confirmation are both parented under UpgradedMakeTr and
			// both destroyed after two seconds.
			bg = Instantiate (BlackBGObj, UpgradedMakeTr.position, UpgradedMakeTr.rotation) as GameObject;
			bg.transform.parent = UpgradedMakeTr;
			GameObject obj;
			obj = Instantiate (NowUpgradedObj, UpgradedMakeTr.position, UpgradedMakeTr.rotation) as GameObject;
			obj.transform.parent = UpgradedMakeTr;
			Destroy (obj, 2);
			Destroy (bg, 2);
		} 
		else if (BuyCoinVal < 200 && NullErrorObj == null) 
		{
			GameObject obj;
			obj = Instantiate (NotEnoughObj, ErrorMakeTr.position, ErrorMakeTr.rotation) as GameObject;
			obj.transform.parent = ErrorMakeTr;
			NullErrorObj = obj;
			Destroy (obj, 2);
		}
	}

	public void BuyLevel1700Vod()
	{
		int BuyCoinVal;

		BuyCoinVal = PlayerPrefs.GetInt ("Coin");
		if (BuyCoinVal >= 400) 
		{
			// Example: with 450 coins, 400 is taken, leaving 50, and the saved level is set to
			// 1700 whatever level was stored before.
			PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 400);
			PlayerPrefs.SetInt ("JumpPowerLev", 1700);
			GameObject bg;
			bg = Instantiate (BlackBGObj, UpgradedMakeTr.position, UpgradedMakeTr.rotation) as GameObject;
			bg.transform.parent = UpgradedMakeTr;
			GameObject obj;
			obj = Instantiate (NowUpgradedObj, UpgradedMakeTr.position, UpgradedMakeTr.rotation) as GameObject;
			obj.transform.parent = UpgradedMakeTr;
			Destroy (obj, 2);
			Destroy (bg, 2);
		} 
		else if (BuyCoinVal < 400 && NullErrorObj == null) 
		{
			GameObject obj;
			obj = Instantiate (NotEnoughObj, ErrorMakeTr.position, ErrorMakeTr.rotation) as GameObject;
			obj.transform.parent = ErrorMakeTr;
			NullErrorObj = obj;
			Destroy (obj, 2);
		}
	}

	public void BuyLevel1800Vod()
	{
		int BuyCoinVal;

		BuyCoinVal = PlayerPrefs.GetInt ("Coin");
		if (BuyCoinVal >= 600) 
		{
			PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 600);
			PlayerPrefs.SetInt ("JumpPowerLev", 1800);
			GameObject bg;
			bg = Instantiate (BlackBGObj, UpgradedMakeTr.position, UpgradedMakeTr.rotation) as GameObject;
			bg.transform.parent = UpgradedMakeTr;
			GameObject obj;
			obj = Instantiate (NowUpgradedObj, UpgradedMakeTr.position, UpgradedMakeTr.rotation) as GameObject;
			obj.transform.parent = UpgradedMakeTr;
			Destroy (obj, 2);
			Destroy (bg, 2);
		} 
		else if (BuyCoinVal < 600 && NullErrorObj == null) 
		{
			GameObject obj;
			obj = Instantiate (NotEnoughObj, ErrorMakeTr.position, ErrorMakeTr.rotation) as GameObject;
			obj.transform.parent = ErrorMakeTr;
			NullErrorObj = obj;
			Destroy (obj, 2);
		}
	}

}
