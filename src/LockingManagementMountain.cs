/*
 * Runs the level-select menu. The static LevelNumberM carries the chosen level into the next
 * scene, where the checkpoint handler and the game screen read it. Start shows the PP panel until
 * it has been accepted and marks each level button as unlocked or locked from the saved ML keys.
 * The LoadLevel handlers set the level, send levels 1 to 14 to the GamePlay scene and 15 to 28 to
 * Challenge, and start a coroutine that shows ads before loading.
 */
#pragma warning disable 618, 169, 162, 168
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
public class LockingManagementMountain : MonoBehaviour {
	/// <summary>
	/// It is static so it lasts across scene loads; GameMaster.Next raises it to move on to the
	/// next level.
	/// </summary>
	public static int LevelNumberM = 1 ;
	public GameObject LevelSelectionChakpoint ;
	public GameObject LevelSelectionChallenge ;
	public GameObject PP ;
	/// <summary>
	/// LevelsNo and LevelLocked pair up by index, so LevelLocked needs at least as many entries as
	/// LevelsNo.
	/// </summary>
	public GameObject[] LevelsNo ;
	public GameObject[] LevelLocked ;
	public GameObject LoadingSplash ;
	public bool flag = true ;
	private void  Start ( ) {
		// Only PPP writes the PP key, so the panel reappears on every start until that handler
		// runs.
		if ( ! PlayerPrefs . HasKey ( "PP" ) ) {
			PP . SetActive ( true ) ;
		}
		admob . Admob . Instance ( ) . loadInterstitial ( ) ;
		if ( LoadingSplash ) {
			LoadingSplash . gameObject . SetActive ( false ) ;
		}
		for ( int c = 0 ;
		     c < LevelsNo . Length ;
		     c++ ) {
			
			
			// Entry c stands for level c + 2, since level 1 is never locked. LevelsNo[0] shows
			// once ML2 is 1, which the game screen writes after level 1 is completed.
			if ( PlayerPrefs . GetInt ( "ML" + ( c + 2 ) ) == 1 ) {
				LevelsNo [ c ] . gameObject . SetActive ( true ) ;
				LevelLocked [ c ] . gameObject . SetActive ( false ) ;
				
			} else {
				
				LevelsNo [ c ] . gameObject . SetActive ( false ) ;
				LevelLocked [ c ] . gameObject . SetActive ( true ) ;
			}
			print ( LevelsNo . Length ) ;
		}
	}
	
	private void  Update ( ) {
		
	}
	public void PPP ( ) {
		PP . SetActive ( false ) ;
		PlayerPrefs . SetString ( "PP" , "Yes" ) ;
	}
	public void LoadLevel1 ( ) {
		LevelNumberM = 1 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel2 ( ) {
		LevelNumberM = 2 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel3 ( ) {
		LevelNumberM = 3 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel4 ( ) {
		LevelNumberM = 4 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel5 ( ) {
		LevelNumberM = 5 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel6 ( ) {
		LevelNumberM = 6 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel7 ( ) {
		LevelNumberM = 7 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel8 ( ) {
		LevelNumberM = 8 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel9 ( ) {
		LevelNumberM = 9 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel10 ( ) {
		LevelNumberM = 10 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel11 ( ) {
		LevelNumberM = 11 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel12 ( ) {
		LevelNumberM = 12 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel13 ( ) {
		LevelNumberM = 13 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	public void LoadLevel14 ( ) {
		LevelNumberM = 14 ;
		StartCoroutine ( AdShow ( "GamePlay" ) ) ;
	}
	
	public void LoadLevel15 ( ) {
		LevelNumberM = 15 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel16 ( ) {
		LevelNumberM = 16 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel17 ( ) {
		LevelNumberM = 17 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel18 ( ) {
		LevelNumberM = 18 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel19 ( ) {
		LevelNumberM = 19 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel20 ( ) {
		LevelNumberM = 20 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel21 ( ) {
		LevelNumberM = 21 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel22 ( ) {
		LevelNumberM = 22 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel23 ( ) {
		LevelNumberM = 23 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel24 ( ) {
		LevelNumberM = 24 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel25 ( ) {
		LevelNumberM = 25 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel26 ( ) {
		LevelNumberM = 26 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel27 ( ) {
		LevelNumberM = 27 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	public void LoadLevel28 ( ) {
		LevelNumberM = 28 ;
		StartCoroutine ( AdShow ( "Challenge" ) ) ;
	}
	/// <summary>
	/// Shows the loading splash and a large bottom banner, waits two seconds, shows an ad through
	/// AdsManager, waits two more seconds and then loads the scene by name.
	/// </summary>
	IEnumerator AdShow ( string scene ) {
		LoadingSplash . gameObject . SetActive ( true ) ;
		admob . Admob . Instance ( ) . removeBanner ( "defaultBanner" ) ;
		admob . Admob . Instance ( ) . showBannerRelative ( new admob . AdSize ( 250 , 250 ) , admob . AdPosition . BOTTOM_LEFT , 0 , "defaultBanner" ) ;
		yield return new WaitForSeconds ( 2f ) ;
		AdsManager . Instance . loadApplovin ( ) ;
		AdsManager . Instance . showApplovin ( ) ;
		yield return new WaitForSeconds ( 2f ) ;
		Application . LoadLevel ( scene ) ;
	}
	
	
	
	
	
	
	
	public void freecash ( ) {
		if ( UnityEngine . Advertisements . Advertisement . IsReady ( ) ) {
			
			
			UnityEngine . Advertisements . Advertisement . Show ( ) ;
			// The 100 points are added in the same call that starts the ad, and no result from the
			// ad is checked. Nothing happens when no ad is ready.
			ScoreManager . Instance . AddScore ( 100 ) ;
		}
	}
	public void Ad ( ) {
		AdsManager . Instance . loadApplovin ( ) ;
		AdsManager . Instance . showApplovin ( ) ;
	}
	public void Privacy ( ) {
		Application . OpenURL ( "https://privacy.example/policy.html" ) ;
	}
}
