/*
 * Level-select entry that lights one to three star objects from the count saved under
 * StarMenuPref. It unlocks the entry when the saved Lev value reaches CheckValInt.
 */
using UnityEngine;

public class LevelMenuStars : MonoBehaviour {
	
	public GameObject StarObj1 ;
	public GameObject StarObj2 ;
	public GameObject StarObj3 ;
	public GameObject lockObj ;
	public GameObject UnlockObj ;

	public string StarMenuPref ;
	public int CheckValInt ;

	// Use this for initialization
	void Start () {

		CheckLevAndStar();
	}

	void CheckLevAndStar()
	{
		int CurLev = PlayerPrefs.GetInt("Lev");
		int CurComLev = PlayerPrefs.GetInt(StarMenuPref);
		
		
		// Counts outside 1–3, including 0 for a level never played, show no stars.
		switch(CurComLev)
		{
		case 1:
			StarObj1.SetActive(true);
			break;
			
		case 2:
			StarObj1.SetActive(true);
			StarObj2.SetActive(true);
			break;
			
		case 3:
			StarObj1.SetActive(true);
			StarObj2.SetActive(true);
			StarObj3.SetActive(true);
			break;
		}
		
		// For example, Lev 3 with CheckValInt 2 unlocks the entry. Otherwise the lock state stays
		// as set in the scene.
		if (CurLev >= CheckValInt)
		{
			UnlockObj.SetActive(true);
			lockObj.SetActive(false);
		}
	}
}
