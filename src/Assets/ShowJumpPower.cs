/*
 * Shows the saved JumpPowerLev value as text once, at Start.
 */
using UnityEngine;
using UnityEngine.UI ;

public class ShowJumpPower : MonoBehaviour {

	public Text JPowerText ;
	// Use this for initialization
	void Start () {

		JPowerText.text = string.Empty + PlayerPrefs.GetInt("JumpPowerLev");
	
	}

}
