#pragma warning disable 618, 169, 162, 168
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The scene's score. Checkpoints add 20 and the menu's free cash 100; the pause panel shows it.
/// </summary>
public class ScoreManager : MonoBehaviour {
	public static ScoreManager Instance ;
	public int score ;
	
	private void  Awake ( ) {
		Instance = this ;
	}
	
	public void AddScore ( int amount ) {
		score += amount ;
	}
}
