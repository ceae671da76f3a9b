/*
 * Runs the gameplay screen. Update reads the string PanelName each frame to choose which of four
 * panels is visible, and counts the timer down only on the gameplay panel. Other code switches
 * screens by writing PanelName, as the level-end trigger does. Awake applies the saved audio
 * settings and resets time scale, Start sets up ads and opens the gameplay panel, and the button
 * handlers pause, resume, restart or leave the level, pairing ads with audio and time-scale
 * changes.
 */
#pragma warning disable 618, 169, 162, 168
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
public class GameMaster : MonoBehaviour {
	
	public GameObject GamePlayPanel ;
	public GameObject PausePanel ;
	public GameObject GameOverPanel ;
	public GameObject LevelCompletPanel ;
	public GameObject LoadingSplash ;
	public string PanelName ;
	public Text TimerTex ;
	public float TimeLeft ;
	public Text damageText ;
	
	public Text scoreText ;
	public float damage ;
	public float PlayerHealth ;
	public float health ;
	/// <summary>
	/// Lets the game-over and level-complete setup run once for each arrival on those panels. Start
	/// and Resume set it, and those panels clear it.
	/// </summary>
	public bool togle ;
	public int level ;
	public GameObject EnvGameplay ;
	private void  Awake ( ) {
		print ( Application . loadedLevelName ) ;
		
		
		// Only the GamePlay and Challenge scenes enable EnvGameplay; in any other scene it keeps
		// its inspector state.
		if ( Application . loadedLevelName == "GamePlay" ) {
			
			
			
			EnvGameplay . SetActive ( true ) ;
		}
		
		else if ( Application . loadedLevelName == "Challenge" ) {
			
			
			
			EnvGameplay . SetActive ( true ) ;
			
		}
		
		//MusicPlayer Controller
		if ( PlayerPrefs . GetString ( "MusicOn" ) == "True" ) {
			GetComponent < AudioSource > ( ) . Play ( ) ;
		} else {
			GetComponent < AudioSource > ( ) . Stop ( ) ;
		}
		
		//SoundController
		if ( PlayerPrefs . GetString ( "SoundOn" ) == "True" ) {
			AudioSource[] audios = FindObjectsOfType < AudioSource > ( ) ;
			foreach ( AudioSource item in audios ) {
				// Sources on objects named GameManager are skipped, so the sound setting never
				// switches them on or off.
				if ( item . name != "GameManager" ) {
					item . enabled = true ;
				}
			}
		} else {
			AudioSource[] audios = FindObjectsOfType < AudioSource > ( ) ;
			foreach ( AudioSource item in audios ) {
				if ( item . name != "GameManager" ) {
					item . enabled = false ;
				}
			}
		}
		TimeLeft = 1000 ;
		damage = 100 ;
		// Time scale carries over between scene loads, and the level-end trigger and AdShow2 leave
		// it at 0.5 or 0.01, so it is set back to normal speed here.
		Time . timeScale = 1 ;
		admob . Admob . Instance ( ) . loadInterstitial ( ) ;
	}
	
	
	private void  Start ( ) {
		admob . Admob . Instance ( ) . removeBanner ( "defaultBanner" ) ;
		admob . Admob . Instance ( ) . initAdmob ( "YOUR_BANNER_AD_UNIT_ID" , "YOUR_INTERSTITIAL_AD_UNIT_ID" ) ;
		admob . Admob . Instance ( ) . loadInterstitial ( ) ;
		admob . Admob . Instance ( ) . showBannerRelative ( admob . AdSize . Banner , admob . AdPosition . TOP_LEFT , 0 , "defaultBanner" ) ;
		UnityEngine . Advertisements . Advertisement . Initialize ( "YOUR_UNITY_ADS_GAME_ID" ) ;
		level = LockingManagementMountain . LevelNumberM ;
		PanelName = "GamePlayPanel" ;
		LoadingSplash . SetActive ( false ) ;
		togle = true ;
	}
	
	
	private void  Update ( ) {
		
		// On every frame each case sets all four panels, so the screen always matches PanelName; a
		// name that matches no case changes nothing.
		switch ( PanelName ) {
		case "GamePlayPanel":
			GamePlayPanel . gameObject . SetActive ( true ) ;
			PausePanel . gameObject . SetActive ( false ) ;
			GameOverPanel . gameObject . SetActive ( false ) ;
			LevelCompletPanel . gameObject . SetActive ( false ) ;
			
			// deltaTime is scaled, so the countdown slows along with time scale and stops when it
			// is 0.
			TimeLeft -= Time . deltaTime ;
			// Rounded to whole seconds first: 125.4 seconds shows as 02:05, and 119.6 as 02:00.
			float minutes = Mathf . Floor ( Mathf . Round ( TimeLeft ) / 60 ) ;
			float seconds = Mathf . Round ( TimeLeft ) % 60 ;
			TimerTex . text = string . Format ( "{0:00}:{1:00}" , minutes , seconds ) ;
			damageText . text = damage . ToString ( ) ;
			
			
			break ;
		case "PausePanel":
			GamePlayPanel . gameObject . SetActive ( false ) ;
			PausePanel . gameObject . SetActive ( true ) ;
			GameOverPanel . gameObject . SetActive ( false ) ;
			LevelCompletPanel . gameObject . SetActive ( false ) ;
			scoreText . text = ScoreManager . Instance . score . ToString ( ) ;
			
			break ;
		case "GameOverPanel":
			GamePlayPanel . gameObject . SetActive ( false ) ;
			PausePanel . gameObject . SetActive ( false ) ;
			GameOverPanel . gameObject . SetActive ( true ) ;
			LevelCompletPanel . gameObject . SetActive ( false ) ;
			// On the first frame here every source is muted, time scale is set to 1 so the ad
			// coroutine's waits can pass, the ad starts, and the banner is replaced with a 250 by
			// 250 one at the bottom left.
			if ( togle == true ) {
				
				AudioSource[] audios = FindObjectsOfType < AudioSource > ( ) ;
				foreach ( var item in audios ) {
					item . mute = true ;
				}
				
				if ( togle == true ) {
					
					Time . timeScale = 1 ;
					StartCoroutine ( AdShow2 ( "Hayzapp" ) ) ;
					admob . Admob . Instance ( ) . removeBanner ( "defaultBanner" ) ;
					admob . Admob . Instance ( ) . showBannerRelative ( new admob . AdSize ( 250 , 250 ) , admob . AdPosition . BOTTOM_LEFT , 0 , "defaultBanner" ) ;
					togle = false ;
				}
				
				togle = false ;
			}
			
			break ;
		case "LevelCompletPanel":
			
			Debug . Log ( "Level Complete" ) ;
			GamePlayPanel . gameObject . SetActive ( false ) ;
			PausePanel . gameObject . SetActive ( false ) ;
			GameOverPanel . gameObject . SetActive ( false ) ;
			LevelCompletPanel . gameObject . SetActive ( true ) ;
			
			
			if ( togle == true ) {
				
				AudioSource[] audios = FindObjectsOfType < AudioSource > ( ) ;
				foreach ( var item in audios ) {
					item . mute = true ;
				}
				
				if ( togle == true ) {
					
					Time . timeScale = 1 ;
					StartCoroutine ( AdShow2 ( "Admob" ) ) ;
					admob . Admob . Instance ( ) . removeBanner ( "defaultBanner" ) ;
					admob . Admob . Instance ( ) . showBannerRelative ( new admob . AdSize ( 250 , 250 ) , admob . AdPosition . BOTTOM_LEFT , 0 , "defaultBanner" ) ;
					togle = false ;
				}
				
				togle = false ;
			}
			
			// Writes ML(level + 1) = 1 on each frame this panel shows, so finishing level 3 sets
			// ML4. The loop covers 0 to 27, so a level of 28 or above writes no key.
			for ( int i = 0 ; i < 28 ; i++ ) {
				
				if ( i == level ) {
					
					PlayerPrefs . SetInt ( "ML" + ( i + 1 ) , 1 ) ;
				}
			}
			break ;
		}
		
	}
	public void PausedHere ( ) {
		AudioSource[] audios = FindObjectsOfType < AudioSource > ( ) ;
		foreach ( var item in audios ) {
			item . mute = true ;
		}
		//Admob
		
		
		StartCoroutine ( AdShow2 ( "Admob" ) ) ;
		admob . Admob . Instance ( ) . removeBanner ( "defaultBanner" ) ;
		admob . Admob . Instance ( ) . showBannerRelative ( new admob . AdSize ( 250 , 250 ) , admob . AdPosition . BOTTOM_LEFT , 0 , "defaultBanner" ) ;
		
		// Set to 1 so the ad coroutine can run; that coroutine then drops time scale to 0.01 about
		// 2.8 seconds later.
		Time . timeScale = 1 ;
		PanelName = "PausePanel" ;
		// A kinematic rigidbody holds the car still during the pause, and Resume clears the flag.
		// This needs an RCC_CarControllerV3 in the scene.
		FindObjectOfType < RCC_CarControllerV3 > ( ) . GetComponent < Rigidbody > ( ) . isKinematic = true ;
	}
	public void SettingClicked ( ) {
		// A time scale of 0 halts scaled time and physics until SettingBackClicked sets it back to
		// 1.
		Time . timeScale = 0 ;
		AudioSource[] audios = FindObjectsOfType < AudioSource > ( ) ;
		foreach ( var item in audios ) {
			item . mute = true ;
		}
	}
	public void SettingBackClicked ( ) {
		
		
		Time . timeScale = 1 ;
		AudioSource[] audios = FindObjectsOfType < AudioSource > ( ) ;
		foreach ( var item in audios ) {
			item . mute = false ;
		}
	}
	public void Resume ( ) {
		AudioSource[] audios = FindObjectsOfType < AudioSource > ( ) ;
		foreach ( var item in audios ) {
			item . mute = false ;
		}
		// Play resumes only if the pause panel is showing. Called from any other panel, it still
		// unmutes and re-arms the gate but leaves PanelName alone.
		if ( PausePanel . activeSelf ) {
			PanelName = "GamePlayPanel" ;
		}
		
		
		FindObjectOfType < RCC_CarControllerV3 > ( ) . GetComponent < Rigidbody > ( ) . isKinematic = false ;
		admob . Admob . Instance ( ) . removeBanner ( "defaultBanner" ) ;
		admob . Admob . Instance ( ) . showBannerRelative ( admob . AdSize . Banner , admob . AdPosition . TOP_LEFT , 0 , "defaultBanner" ) ;
		Time . timeScale = 1 ;
		togle = true ;
		
		
	}
	public void Restart ( ) {
		AudioListener[] listeners = FindObjectsOfType < AudioListener > ( ) ;
		foreach ( AudioListener item in listeners ) {
			item . enabled = true ;
		}
		
		Time . timeScale = 1 ;
		int scene = UnityEngine . SceneManagement . SceneManager . GetActiveScene ( ) . buildIndex ;
		
		UnityEngine . SceneManagement . SceneManager . LoadSceneAsync ( scene , UnityEngine . SceneManagement . LoadSceneMode . Single ) ;
		
	}
	public void MenuBack ( ) {
		AudioListener[] listeners = FindObjectsOfType < AudioListener > ( ) ;
		foreach ( AudioListener item in listeners ) {
			item . enabled = true ;
		}
		StartCoroutine ( AdShow ( "MainMenu" ) ) ;
	}
	public void Next ( ) {
		// The checkpoint handler's Start and this class's Start read the static level in the
		// reloaded scene, so raising it first makes the reload use the next level's route and time
		// limit.
		LockingManagementMountain . LevelNumberM ++ ;
		int scene = UnityEngine . SceneManagement . SceneManager . GetActiveScene ( ) . buildIndex ;
		UnityEngine . SceneManagement . SceneManager . LoadSceneAsync ( scene , UnityEngine . SceneManagement . LoadSceneMode . Single ) ;
		StartCoroutine ( AdShow ( scene . ToString ( ) ) ) ;
		
	}
	IEnumerator AdShow ( string scene ) {
		Time . timeScale = 1 ;
		//Loading
		LoadingSplash . SetActive ( true ) ;
		admob . Admob . Instance ( ) . removeBanner ( "defaultBanner" ) ;
		admob . Admob . Instance ( ) . showBannerRelative ( new admob . AdSize ( 250 , 250 ) , admob . AdPosition . BOTTOM_LEFT , 0 , "defaultBanner" ) ;
		yield return new WaitForSeconds ( 2f ) ;
		admob . Admob . Instance ( ) . loadInterstitial ( ) ;
		admob . Admob . Instance ( ) . showInterstitial ( ) ;
		yield return new WaitForSeconds ( 2f ) ;
		Application . LoadLevel ( scene ) ;
	}
	/// <summary>
	/// Shows the loading splash, waits 0.8 seconds, then shows an ad from the provider chosen by
	/// action. Admob uses ShowAdmUnity, Hayzapp uses the loadApplovin and showApplovin pair, and
	/// any other value shows none.
	/// </summary>
	IEnumerator AdShow2 ( string action ) {
		Time . timeScale = 1 ;
		//Loading
		LoadingSplash . SetActive ( true ) ;
		yield return new WaitForSeconds ( 0.8f ) ;
		if ( action == "Admob" ) {
			AdsManager . Instance . ShowAdmUnity ( ) ;
		} else if ( action == "Hayzapp" ) {
			AdsManager . Instance . loadApplovin ( ) ;
			AdsManager . Instance . showApplovin ( ) ;
		}
		
		yield return new WaitForSeconds ( 2f ) ;
		LoadingSplash . SetActive ( false ) ;
		// This leaves the game almost frozen at 0.01 behind whichever panel is showing; handlers
		// such as Resume and Continue set it back to 1.
		Time . timeScale = 0.01f ;
	}
	public void RateUS ( ) {
		Application . OpenURL ( "https://play.google.com/store/apps/details?id=com.example.offroadtruck.racing" ) ;
	}
	
	
	public void Continue ( ) {
		Time . timeScale = 1 ;
	}
	
	private IEnumerator WaitFroWhile ( ) {
		yield return new WaitForSeconds ( 2f ) ;
		PanelName = "LevelCompletPanel" ;
	}
	private IEnumerator WaitFroWhileOver ( ) {
		
		yield return new WaitForSeconds ( 2f ) ;
		PanelName = "GameOverPanel" ;
	}
}
