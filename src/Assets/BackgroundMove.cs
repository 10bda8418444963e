/*
 * Scrolls this object's material texture sideways at BGMoveSpeed per second, and stops once the
 * player's PlayerControls reports destruction or victory.
 */
using UnityEngine;

public class BackgroundMove : MonoBehaviour {

	public float BGMoveSpeed ;
	public float Offset ;

	Transform PlayerTr ;

	void Start () {

		PlayerTr = GameObject.Find ("Player").transform ;
	
	}

	void Update () {

		PlayerControls MyPlyr = (PlayerTr.GetComponent <PlayerControls>()) ;

		if (!MyPlyr.IsDestroy && !MyPlyr.IsVictory)
		{
			// Offset only grows and never wraps. For example, a speed of 0.5 over 2 seconds gives
			// 1.0.
			Offset += Time.deltaTime * BGMoveSpeed ;
			GetComponent <MeshRenderer> ().material.SetTextureOffset ("_MainTex" , new Vector2(Offset , 0f)) ;
		}
	
	}
}
