/*
 * Drives the main menu. Start resets the banner and interstitial ads and the time scale, Update
 * opens the exit prompt on Escape, and the button handlers quit, open store pages, toggle the
 * garage animation and run an ad sequence.
 */
#pragma warning disable 618, 169, 162, 168
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
public class MenuManager : MonoBehaviour {
	public GameObject escape ;
	public GameObject loadingPanel ;
	public GameObject setting ;
	public ScoreManager score ;
	public Animator anim ;
	private void  Start ( ) {
		
		//For banner Ads
		admob . Admob . Instance ( ) . removeBanner ( "defaultBanner" ) ;
		admob . Admob . Instance ( ) . initAdmob ( "YOUR_BANNER_AD_UNIT_ID" , "YOUR_INTERSTITIAL_AD_UNIT_ID" ) ;
		admob . Admob . Instance ( ) . loadInterstitial ( ) ;
		admob . Admob . Instance ( ) . showBannerRelative ( admob . AdSize . Banner , admob . AdPosition . TOP_LEFT , 0 , "defaultBanner" ) ;
		
		// Time scale carries over between scene loads and the game screen can leave it at 0.01, so
		// it is set back to 1 here.
		Time . timeScale = 1 ;
	}
	
	private void  Update ( ) {
		// GetKey is true on every frame the key is held, so this repeats while Escape stays down.
		// Audio is muted only when both the sound and music settings are True.
		if ( Input . GetKey ( KeyCode . Escape ) ) {
			escape . gameObject . SetActive ( true ) ;
			setting . gameObject . SetActive ( false ) ;
			if ( PlayerPrefs . GetString ( "SoundOn" ) == "True" && PlayerPrefs . GetString ( "MusicOn" ) == "True" ) {
				AudioSource[] audios = FindObjectsOfType < AudioSource > ( ) ;
				foreach ( var item in audios ) {
					item . mute = true ;
				}
				
			}
			
		}
		
	}
	public void yes ( ) {
		Application . Quit ( ) ;
	}
	
	public void MoreGames ( ) {
		Application . OpenURL ( "https://play.google.com/store/apps/developer?id=ExampleStudio" ) ;
	}
	public void Rateus ( ) {
		Application . OpenURL ( "https://play.google.com/store/apps/details?id=com.example.offroadtruck" ) ;
	}
	public void OnGarage ( ) {
		if ( anim . GetBool ( "isGarage" ) ) {
			anim . SetBool ( "isGarage" , false ) ;
		} else {
			anim . SetBool ( "isGarage" , true ) ;
		}
	}
	public void No ( ) {
		// Unmutes under the same two-setting condition used when the prompt opened, so audio muted
		// there is brought back.
		if ( PlayerPrefs . GetString ( "SoundOn" ) == "True" && PlayerPrefs . GetString ( "MusicOn" ) == "True" ) {
			AudioSource[] audios = FindObjectsOfType < AudioSource > ( ) ;
			foreach ( var item in audios ) {
				item . mute = false ;
			}
		}
	}
	public void BackBtn ( ) {
		
		StartCoroutine ( BackBtnAds ( ) ) ;
		
		
	}
	/// <summary>
	/// Raises the loading panel with a large banner, waits two seconds, shows an ad, waits two more
	/// seconds, then hides the panel and puts the small top-left banner back.
	/// </summary>
	IEnumerator BackBtnAds ( ) {
		loadingPanel . SetActive ( true ) ;
		admob . Admob . Instance ( ) . removeBanner ( "defaultBanner" ) ;
		admob . Admob . Instance ( ) . showBannerRelative ( new admob . AdSize ( 250 , 250 ) , admob . AdPosition . BOTTOM_LEFT , 0 , "defaultBanner" ) ;
		
		yield return new WaitForSeconds ( 2f ) ;
		
		AdsManager . Instance . ShowUnityApplovin ( ) ;
		yield return new WaitForSeconds ( 2f ) ;
		loadingPanel . SetActive ( false ) ;
		admob . Admob . Instance ( ) . removeBanner ( "defaultBanner" ) ;
		admob . Admob . Instance ( ) . showBannerRelative ( admob . AdSize . Banner , admob . AdPosition . TOP_LEFT , 0 , "defaultBanner" ) ;
		
	}
	private void AdScore ( ) {
		score . AddScore ( 100 ) ;
	}
}
