#pragma warning disable 618, 169, 162, 168
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The level's time limit, which ChekpointHandler sets per level. It runs down in scaled time only
/// while the gameplay panel shows, and when it runs out the game-over panel shows.
/// </summary>
public class TimeCounter : MonoBehaviour {
	public float Minutes ;
	public float Seconds ;
	private GameMaster _GameMaster ;
	
	private void  Start ( ) {
		_GameMaster = FindObjectOfType < GameMaster > ( ) ;
	}
	
	private void  Update ( ) {
		if ( _GameMaster . PanelName != "GamePlayPanel" ) {
			return ;
		}
		Seconds -= Time . deltaTime ;
		if ( Seconds < 0 && Minutes > 0 ) {
			Minutes -= 1 ;
			Seconds += 60 ;
		}
		if ( Seconds <= 0 && Minutes <= 0 ) {
			Seconds = 0 ;
			_GameMaster . PanelName = "GameOverPanel" ;
		}
	}
}
