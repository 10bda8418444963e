/*
 * Loads the scene at the build index it is given.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

	public void LoadLevelVod(int LevNum)
	{
		Application.LoadLevel(LevNum);
	}
}
