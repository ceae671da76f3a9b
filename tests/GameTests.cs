// One test for each thing the game does, then the rules that it rests on, each played through the
// example's scenes: a button is its public method, a trigger the truck's touch, time passes in frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly : CollectionBehavior ( DisableTestParallelization = true ) ]

/// <summary>
/// The tests share the static Engine, Console and LockingManagementMountain.LevelNumberM, which is
/// why the assembly turns parallel runs off. xUnit builds a new instance, and so a fresh game, for
/// each test.
/// </summary>
public class GameTests {
	/// <summary>
	/// Collects all that Console writes, including the ad plug-ins' lines, Debug.Log and Gizmos.
	/// </summary>
	StringWriter output = new StringWriter ( ) ;
	
	/// <summary>
	/// Each test starts a new run of the game from a clean engine, at the menu.
	/// </summary>
	public GameTests ( ) {
		// Console.SetOut comes first so the banner line written while the menu starts is caught.
		// LevelNumberM is static and outlives Engine.Reset, so it is set back by hand.
		Console . SetOut ( output ) ;
		Engine . Reset ( ) ;
		LockingManagementMountain . LevelNumberM = 1 ;
		Host . Start ( ) ;
	}
	
	/// <summary>
	/// Plays the lines and returns what the game wrote meanwhile.
	/// </summary>
	string Play ( params string[] lines ) {
		// Only text written after this point is returned, so a test can match what one step wrote.
		// The whole output stays available through output.
		int start = output . GetStringBuilder ( ) . Length ;
		foreach ( string line in lines ) {
			Host . Run ( line ) ;
		}
		return output . ToString ( ) . Substring ( start ) ;
	}
	
	void Level ( int level ) {
		// 4.3 s is 43 frames. That is enough for the menu's wait before loading and for the
		// level's first frames, as the test on picking a level times it.
		Play ( "click LoadLevel" + level , "wait 4.3" ) ;
	}
	
	static GameObject Scene ( string name ) {
		// Unlike GameObject.Find, this also sees inactive objects. It throws when the loaded scene
		// has no such object.
		return Engine . objects . First ( g => g . name == name ) ;
	}
	
	/// <summary>
	/// activeInHierarchy, so an object under a hidden panel counts as hidden.
	/// </summary>
	static bool Shown ( string name ) {
		return Scene ( name ) . activeInHierarchy ;
	}
	
	static Vector3 Position ( string name ) {
		return Scene ( name ) . transform . position ;
	}
	
	static AudioSource Music ( ) {
		return Scene ( "GameManager" ) . GetComponent < AudioSource > ( ) ;
	}
	
	static int Score ( ) {
		// ScoreManager.Instance is set in Awake, so after a scene loads it refers to that scene's
		// ScoreManager.
		return ScoreManager . Instance . score ;
	}
	
	[Fact]
	public void MenuStartShowsThePrivacyPromptTheLocksAndTheBanner ( ) {
		// On a first run the privacy prompt shows and the top banner is written.
		Assert . True ( Shown ( "PP" ) ) ;
		Assert . Contains ( "320x50 at TOP_LEFT" , output . ToString ( ) ) ;
		Play ( "click PPP" ) ;
		Assert . False ( Shown ( "PP" ) ) ;
		// A second Host.Start keeps prefs and time scale, since Engine.Reset is not called. With
		// ML5 set, Level5 shows unlocked while level 4 stays locked. The accepted prompt stays
		// hidden, and the menu sets timeScale back from 0.01 to 1.
		PlayerPrefs . SetInt ( "ML5" , 1 ) ;
		Time . timeScale = 0.01f ;
		Host . Start ( ) ;
		Assert . False ( Shown ( "PP" ) ) ;
		Assert . True ( Shown ( "Level5" ) && ! Shown ( "Locked5" ) ) ;
		Assert . True ( Shown ( "Locked4" ) && ! Shown ( "Level4" ) ) ;
		Assert . Equal ( 1 , Time . timeScale ) ;
	}
	
	[Theory]
	[InlineData ( 14 , "GamePlay" ) ]
	[InlineData ( 15 , "Challenge" ) ]
	public void PickingALevelShowsAdsThenLoadsItsScene ( int level , string scene ) {
		// Level 14 loads GamePlay and 15 loads Challenge. After the click frame plus 38 frames,
		// MainMenu is still loaded and the AppLovin ad has shown. Three more frames load the
		// level.
		string said = Play ( "click LoadLevel" + level ) ;
		Assert . Equal ( level , LockingManagementMountain . LevelNumberM ) ;
		Assert . True ( Shown ( "LoadingSplash" ) ) ;
		Assert . Contains ( "250x250 at BOTTOM_LEFT" , said ) ;
		Assert . Contains ( "show an AppLovin ad" , Play ( "wait 3.8" ) ) ;
		Assert . Equal ( "MainMenu" , Application . loadedLevelName ) ;
		Play ( "wait 0.3" ) ;
		Assert . Equal ( scene , Application . loadedLevelName ) ;
	}
	
	[Fact]
	public void FreeCashPaysOnlyOnceAdsAreInitialised ( ) {
		// Engine.Reset leaves Unity Ads uninitialised, so freecash shows nothing and pays nothing.
		// A level start initialises it, and after going back freecash shows an ad and pays 100.
		Assert . DoesNotContain ( "Unity Ads: show" , Play ( "click freecash" ) ) ;
		Assert . Equal ( 0 , Score ( ) ) ;
		Level ( 1 ) ;
		Play ( "click MenuBack" , "wait 4.2" ) ;
		Assert . Contains ( "Unity Ads: show" , Play ( "click freecash" ) ) ;
		Assert . Equal ( 100 , Score ( ) ) ;
	}
	
	[Fact]
	public void LinksOpenTheirAddressesAndAdShowsAnAd ( ) {
		Assert . Contains ( "OpenURL https://privacy.example/policy.html" , Play ( "click Privacy" ) ) ;
		Assert . Contains ( "OpenURL https://play.google.com/store/apps/developer?id=ExampleStudio" , Play ( "click MoreGames" ) ) ;
		// The new line ends the match, so only this exact address passes and not a longer one that
		// starts the same way.
		Assert . Contains ( "OpenURL https://play.google.com/store/apps/details?id=com.example.offroadtruck" + Environment . NewLine , Play ( "click Rateus" ) ) ;
		Assert . Contains ( "show an AppLovin ad" , Play ( "click Ad" ) ) ;
		Level ( 1 ) ;
		Assert . Contains ( "OpenURL https://play.google.com/store/apps/details?id=com.example.offroadtruck.racing" , Play ( "click RateUS" ) ) ;
	}
	
	[Theory]
	[InlineData ( "True" , true ) ]
	[InlineData ( "False" , false ) ]
	public void EscapeShowsTheExitDialogAndMutesWithSoundAndMusicOn ( string sound , bool mutes ) {
		// Prefs hold strings here, as the pref command stores them. With music on, Escape mutes
		// the menu music only when sound is on. After No, mute is false when sound is on and true
		// when it is off, whatever it was set to by hand. yes quits.
		Play ( "pref MusicOn True" , "pref SoundOn " + sound , "key Escape" ) ;
		AudioSource music = Scene ( "Menu" ) . GetComponent < AudioSource > ( ) ;
		Assert . True ( Shown ( "ExitDialog" ) && ! Shown ( "Settings" ) ) ;
		Assert . Equal ( mutes , music . mute ) ;
		music . mute = true ;
		Play ( "click No" ) ;
		Assert . Equal ( ! mutes , music . mute ) ;
		Play ( "click yes" ) ;
		Assert . True ( Engine . quit ) ;
	}
	
	[Fact]
	public void GarageFlipsTheAnimatorFlag ( ) {
		Animator anim = Scene ( "Menu" ) . GetComponent < Animator > ( ) ;
		Play ( "click OnGarage" ) ;
		Assert . True ( anim . GetBool ( "isGarage" ) ) ;
		Play ( "click OnGarage" ) ;
		Assert . False ( anim . GetBool ( "isGarage" ) ) ;
	}
	
	[Fact]
	public void BackButtonShowsAnAdThenPutsTheTopBannerBack ( ) {
		// BackBtn shows the large bottom banner and the loading panel. After 2 s a Unity or
		// AppLovin ad shows; after 2 s more the top banner returns and the panel hides.
		Assert . Contains ( "250x250 at BOTTOM_LEFT" , Play ( "click BackBtn" ) ) ;
		Assert . True ( Shown ( "LoadingPanel" ) ) ;
		Assert . Contains ( "show a Unity or AppLovin ad" , Play ( "wait 2" ) ) ;
		Assert . True ( Shown ( "LoadingPanel" ) ) ;
		Assert . Contains ( "320x50 at TOP_LEFT" , Play ( "wait 2" ) ) ;
		Assert . False ( Shown ( "LoadingPanel" ) ) ;
	}
	
	[Fact]
	public void GameplayStartSetsSoundPanelsTimerAndAds ( ) {
		// MusicOn must be set for the level's music to play. The timer text moves from 16:40 to
		// 16:38 over two seconds of play.
		Play ( "pref MusicOn True" ) ;
		string said = Play ( "click LoadLevel1" , "wait 4.3" ) ;
		Assert . True ( Shown ( "EnvGameplay" ) ) ;
		Assert . True ( Music ( ) . isPlaying ) ;
		Assert . False ( Scene ( "Truck" ) . GetComponent < AudioSource > ( ) . enabled ) ;
		Assert . True ( Shown ( "GamePlayPanel" ) && ! Shown ( "LoadingSplash" ) ) ;
		Assert . Equal ( "16:40" , Scene ( "Timer" ) . GetComponent < Text > ( ) . text ) ;
		Assert . Equal ( "100" , Scene ( "Damage" ) . GetComponent < Text > ( ) . text ) ;
		Assert . Contains ( "Unity Ads: initialise" , said ) ;
		Play ( "wait 2" ) ;
		Assert . Equal ( "16:38" , Scene ( "Timer" ) . GetComponent < Text > ( ) . text ) ;
	}
	
	[Fact]
	public void LevelSetupPlacesTheCheckpointAndSetsTheTimeLimit ( ) {
		Level ( 3 ) ;
		// Level 3 starts its checkpoint at Waypoint22. Seconds has already run down by the frames
		// played since the level started, so it is checked as a range.
		Assert . Equal ( Position ( "Waypoint22" ) , Position ( "Checkpoint" ) ) ;
		TimeCounter limit = Scene ( "TimeCounter" ) . GetComponent < TimeCounter > ( ) ;
		Assert . Equal ( 1 , limit . Minutes ) ;
		Assert . InRange ( limit . Seconds , 29 , 30 ) ;
	}
	
	[Fact]
	public void Level19ShowsTheArrow ( ) {
		// Level 19 loads Challenge and shows the arrow together with the play area.
		Level ( 19 ) ;
		Assert . Equal ( "Challenge" , Application . loadedLevelName ) ;
		Assert . True ( Shown ( "EnvGameplay" ) && Shown ( "Arrow" ) ) ;
	}
	
	[Fact]
	public void TouchingTheCheckpointScoresAndMovesItOn ( ) {
		// SoundOn must be on for the checkpoint's sound to play. One touch scores 20, plays the
		// Score clip and moves the checkpoint from Waypoint22 to Waypoint23.
		Play ( "pref SoundOn True" ) ;
		Level ( 3 ) ;
		Play ( "touch Checkpoint" ) ;
		GameObject checkpoint = Scene ( "Checkpoint" ) ;
		Assert . True ( checkpoint . GetComponent < AudioSource > ( ) . isPlaying ) ;
		Assert . Equal ( 20 , Score ( ) ) ;
		Assert . Equal ( "Score" , checkpoint . GetComponent < Animation > ( ) . playing ) ;
		Assert . Equal ( Position ( "Waypoint23" ) , checkpoint . transform . position ) ;
	}
	
	[Fact]
	public void TheLastWaypointWrapsToTheFirstWithNoScore ( ) {
		// Level 12 starts at the last of the 152 waypoints. Touching it there moves it to
		// Waypoint0 and scores nothing.
		Level ( 12 ) ;
		Assert . Equal ( Position ( "Waypoint151" ) , Position ( "Checkpoint" ) ) ;
		Play ( "touch Checkpoint" ) ;
		Assert . Equal ( Position ( "Waypoint0" ) , Position ( "Checkpoint" ) ) ;
		Assert . Equal ( 0 , Score ( ) ) ;
	}
	
	[Fact]
	public void OnlyThePlayerTriggersTheCheckpointAndTheDestination ( ) {
		Level ( 3 ) ;
		// With the tag removed, both touches are ignored: no move, no score, no change of time
		// scale, and Checkpoints still shows.
		Scene ( "Truck" ) . tag = "Untagged" ;
		Play ( "touch Checkpoint" , "touch Destination" ) ;
		Assert . Equal ( Position ( "Waypoint22" ) , Position ( "Checkpoint" ) ) ;
		Assert . Equal ( 0 , Score ( ) ) ;
		Assert . Equal ( 1 , Time . timeScale ) ;
		Assert . True ( Shown ( "Checkpoints" ) ) ;
	}
	
	[Fact]
	public void FinishingCompletesTheLevelAndUnlocksTheNext ( ) {
		Level ( 3 ) ;
		// Finishing halves timeScale, pays 10 coins and hides the checkpoints. The complete panel
		// is still hidden after 15 frames and shown after 30. ML4 is set, so back at the menu
		// Level4 shows unlocked.
		Play ( "touch Destination" ) ;
		Assert . Equal ( 0.5f , Time . timeScale ) ;
		Assert . Equal ( 10 , PlayerPrefs . GetInt ( "PlayerCoins" ) ) ;
		Assert . False ( Shown ( "Checkpoints" ) ) ;
		Play ( "wait 1.5" ) ;
		Assert . False ( Shown ( "LevelCompletPanel" ) ) ;
		string said = Play ( "wait 1.5" ) ;
		Assert . True ( Shown ( "LevelCompletPanel" ) ) ;
		Assert . True ( Music ( ) . mute ) ;
		Assert . Contains ( "show an AdMob or Unity interstitial" , said ) ;
		Assert . Contains ( "250x250 at BOTTOM_LEFT" , said ) ;
		Assert . Equal ( 1 , PlayerPrefs . GetInt ( "ML4" ) ) ;
		Play ( "wait 2" , "click MenuBack" , "wait 4.2" ) ;
		Assert . True ( Shown ( "Level4" ) && ! Shown ( "Locked4" ) ) ;
	}
	
	[Theory]
	[InlineData ( 27 , 1 ) ]
	[InlineData ( 28 , 0 ) ]
	public void CompletingUnlocksLevelsUpTo28 ( int level , int unlocked ) {
		// Level 27 unlocks 28, while level 28 sets no ML29, so GetInt gives 0.
		Level ( level ) ;
		Play ( "touch Destination" , "wait 3" ) ;
		Assert . True ( Shown ( "LevelCompletPanel" ) ) ;
		Assert . Equal ( unlocked , PlayerPrefs . GetInt ( "ML" + ( level + 1 ) ) ) ;
	}
	
	[Fact]
	public void RunningOutOfTimeEndsTheLevelUntilRestart ( ) {
		// Level 1's limit runs out between 44 and 45 s of further play. Then the game-over panel
		// shows, the music is muted, ads show and time nearly stops at 0.01. Resume does not leave
		// the game-over panel.
		Level ( 1 ) ;
		Play ( "wait 44" ) ;
		Assert . True ( Shown ( "GamePlayPanel" ) ) ;
		string said = Play ( "wait 1" ) ;
		Assert . True ( Shown ( "GameOverPanel" ) ) ;
		Assert . True ( Music ( ) . mute ) ;
		Assert . Contains ( "250x250 at BOTTOM_LEFT" , said ) ;
		Assert . Contains ( "show an AppLovin ad" , Play ( "wait 3" ) ) ;
		Assert . Equal ( 0.01f , Time . timeScale ) ;
		Play ( "click Resume" ) ;
		Assert . True ( Shown ( "GameOverPanel" ) ) ;
	}
	
	[Fact]
	public void TheTimeLimitHoldsWhilePaused ( ) {
		Level ( 1 ) ;
		// TimeCounter counts only while the gameplay panel shows. Continue, clicked from the pause
		// panel, leaves that panel showing, so 60 s later the game is not over.
		Play ( "click PausedHere" , "wait 3" , "click Continue" , "wait 60" ) ;
		Assert . True ( Shown ( "PausePanel" ) ) ;
		Assert . False ( Shown ( "GameOverPanel" ) ) ;
	}
	
	[Fact]
	public void PauseHoldsTheTruckAndResumeFreesIt ( ) {
		Level ( 1 ) ;
		// The checkpoint's 20 points appear on the pause panel's Score text. Pause makes the truck
		// kinematic and mutes the music. Resume reverses both, puts the top banner back and sets
		// time scale to 1.
		Play ( "touch Checkpoint" , "click PausedHere" ) ;
		Rigidbody truck = Scene ( "Truck" ) . GetComponent < Rigidbody > ( ) ;
		Assert . True ( Shown ( "PausePanel" ) ) ;
		Assert . Equal ( "20" , Scene ( "Score" ) . GetComponent < Text > ( ) . text ) ;
		Assert . True ( truck . isKinematic ) ;
		Assert . True ( Music ( ) . mute ) ;
		Assert . Contains ( "show an AdMob or Unity interstitial" , Play ( "wait 1" ) ) ;
		Assert . Contains ( "320x50 at TOP_LEFT" , Play ( "click Resume" ) ) ;
		Assert . True ( Shown ( "GamePlayPanel" ) ) ;
		Assert . False ( truck . isKinematic ) ;
		Assert . False ( Music ( ) . mute ) ;
		Assert . Equal ( 1 , Time . timeScale ) ;
	}
	
	[Fact]
	public void SettingsStopTimeAndContinueRestartsIt ( ) {
		Level ( 1 ) ;
		// Settings stop time and mute the music, and back restarts both. Continue from settings
		// also sets time scale back to 1.
		Play ( "click SettingClicked" ) ;
		Assert . Equal ( 0 , Time . timeScale ) ;
		Assert . True ( Music ( ) . mute ) ;
		Play ( "click SettingBackClicked" ) ;
		Assert . Equal ( 1 , Time . timeScale ) ;
		Assert . False ( Music ( ) . mute ) ;
		Play ( "click SettingClicked" , "click Continue" ) ;
		Assert . Equal ( 1 , Time . timeScale ) ;
	}
	
	[Fact]
	public void RestartNextAndMenuLoadTheirScenes ( ) {
		Level ( 3 ) ;
		// Restart reloads level 3 within the click's frame, so the score is back to 0 and the
		// checkpoint back at Waypoint22. Next moves to level 4, whose checkpoint starts at
		// Waypoint35. MenuBack shows the splash and an interstitial before the menu loads.
		Play ( "touch Checkpoint" , "click Restart" ) ;
		Assert . Equal ( 0 , Score ( ) ) ;
		Assert . Equal ( Position ( "Waypoint22" ) , Position ( "Checkpoint" ) ) ;
		Play ( "click Next" ) ;
		Assert . Equal ( 4 , LockingManagementMountain . LevelNumberM ) ;
		Assert . Equal ( Position ( "Waypoint35" ) , Position ( "Checkpoint" ) ) ;
		Play ( "click MenuBack" ) ;
		Assert . True ( Shown ( "LoadingSplash" ) ) ;
		Assert . Contains ( "show an interstitial" , Play ( "wait 4.2" ) ) ;
		Assert . Equal ( "MainMenu" , Application . loadedLevelName ) ;
	}
	
	[Fact]
	public void DustBlowsOnlyOnTheGroundAboveSpeed5 ( ) {
		Level ( 1 ) ;
		ParticleSystem dust = Scene ( "Dust1" ) . GetComponent < ParticleSystem > ( ) ;
		// Dust needs both ground contact and speed above 5: at 6 on the ground it plays, at 5 it
		// stops, and at 6 off the ground it stops. Each check plays one frame so the scripts
		// update.
		Play ( "drive 6" , "ground on" , "wait 0.1" ) ;
		Assert . True ( dust . isPlaying ) ;
		Play ( "drive 5" , "wait 0.1" ) ;
		Assert . False ( dust . isPlaying ) ;
		Play ( "drive 6" , "ground off" , "wait 0.1" ) ;
		Assert . False ( dust . isPlaying ) ;
	}
	
	[Fact]
	public void TexturesScrollWithScaledTime ( ) {
		Level ( 1 ) ;
		// Offsets are checked to 4 decimal places against scaled time: -0.3 per second for the
		// checkpoint and -2 for the side arrows.
		Assert . Equal ( - Time . time * 0.3f , Scene ( "Checkpoint" ) . GetComponent < Renderer > ( ) . material . mainTextureOffset . x , 4 ) ;
		Assert . Equal ( - Time . time * 2f , Scene ( "SideArrows" ) . GetComponent < Renderer > ( ) . material . mainTextureOffset . x , 4 ) ;
	}
	
	[Fact]
	public void GizmoDrawsARedSphereAtTheDestination ( ) {
		Level ( 1 ) ;
		// The gizmos command prints a red sphere of radius 1 at the destination's position.
		Assert . Contains ( "sphere at (100, 0, 1600) radius 1 RGBA(1, 0, 0, 1)" , Play ( "gizmos" ) ) ;
	}
}
