/*
 * Ends a level when the player enters this trigger: it halves game speed, adds 10 to the saved
 * coin count, hides the checkpoint object and, after a delay, sets GameMaster to the
 * level-complete panel.
 */
#pragma warning disable 618, 169, 162, 168
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
public class Destination : MonoBehaviour {
	[SerializeField]
	private GameMaster _GameMaster;
	public GameObject Checkpoints ;
	
	
	// Use this for initialization
	private void  Start ( ) {
		_GameMaster = FindObjectOfType < GameMaster > ( ) ;
	}
	
	
	// Update is called once per frame
	private void  Update ( ) {
		
	}
	
	
	public int playerCoins {
		get {
			return PlayerPrefs . GetInt ( "PlayerCoins" ) ;
		}
	}
	private void  OnTriggerEnter ( Collider coll ) {
		if ( coll . gameObject . tag == "Player" ) {
			Debug . Log ( "Enter" ) ;
			Time . timeScale = 0.5f ;
			StartCoroutine ( Completed ( ) ) ;
			
			PlayerPrefs . SetInt ( "PlayerCoins" , playerCoins + 10 ) ;
			Checkpoints . SetActive ( false ) ;
		}
	}
	private IEnumerator Completed ( ) {
		// WaitForSeconds uses scaled time, so at the 0.5 scale set on entry this waits about two
		// real seconds.
		yield return new WaitForSeconds ( 1 ) ;
		_GameMaster . PanelName = "LevelCompletPanel" ;
	}
}
