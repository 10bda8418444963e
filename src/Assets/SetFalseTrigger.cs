/*
 * Hides the first four ButtonsObj entries when a Boy-tagged collider enters the trigger. The array
 * needs at least four elements.
 */
using UnityEngine;

public class SetFalseTrigger : MonoBehaviour {

	public GameObject[] ButtonsObj ;

	void OnTriggerEnter2D(Collider2D Coll)
	{
		if (Coll.gameObject.tag == "Boy")
		{
			ButtonsObj[0].SetActive(false);
			ButtonsObj[1].SetActive(false);
			ButtonsObj[2].SetActive(false);
			ButtonsObj[3].SetActive(false);
		}
	}
}
