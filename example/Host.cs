// The example host: does the engine's part and no more. It builds the three scenes in build order,
// loads MainMenu and plays the commands that it reads from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Everything here is static and works on the static Engine, so Start must run before Run. Main
/// does both, and the tests call Start and Run directly. The scene builders only add objects. Their
/// scripts' Awake and Start come with the next Engine.Frame.
/// </summary>
public static class Host {
	/// <summary>
	/// Printed for a command whose name and count of arguments match no case, or whose argument
	/// does not parse or names nothing. For example "wait x", "wait 1 2" and an empty line all
	/// print it.
	/// </summary>
	const string usage = "usage: click METHOD | key NAME | wait SECONDS | touch NAME | drive SPEED | ground on|off | pref KEY VALUE | gizmos | show" ;
	
	static void Main ( ) {
		Start ( ) ;
		string line ;
		// Engine.quit is tested before each read, so once a command makes the game quit, no
		// further line is read. The loop also ends at the end of input.
		while ( ! Engine . quit && ( line = Console . ReadLine ( ) ) != null ) {
			Run ( line ) ;
		}
	}
	
	/// <summary>
	/// Adds the scenes and plays the first frame of MainMenu.
	/// </summary>
	public static void Start ( ) {
		// Clearing first lets Start run again, as the tests do after Engine.Reset, without
		// doubling the list. Its order is the build order: MainMenu 0, GamePlay 1, Challenge 2,
		// the indexes that SceneManager.LoadSceneAsync takes.
		Engine . scenes . Clear ( ) ;
		Engine . scenes . Add ( new KeyValuePair < string , Action > ( "MainMenu" , MainMenu ) ) ;
		// GamePlay and Challenge are built by the same method, so they differ only in the name
		// that Application.loadedLevelName reports.
		Engine . scenes . Add ( new KeyValuePair < string , Action > ( "GamePlay" , Level ) ) ;
		Engine . scenes . Add ( new KeyValuePair < string , Action > ( "Challenge" , Level ) ) ;
		// LoadLevel only marks MainMenu as pending. The frame below builds it and then runs its
		// scripts' Awake and Start.
		Application . LoadLevel ( "MainMenu" ) ;
		Engine . Frame ( 0.1f ) ;
	}
	
	public static void Run ( string line ) {
		// Empty entries are dropped, so repeated spaces add no arguments.
		string[] word = line . Split ( ' ' , StringSplitOptions . RemoveEmptyEntries ) ;
		string arg = word . Length > 1 ? word [ 1 ] : null ;
		// Find sees only active objects, so in MainMenu truck is null and touch, drive and ground
		// print the usage.
		GameObject truck = GameObject . Find ( "Truck" ) ;
		KeyCode key ;
		float number ;
		// The command with the count of its arguments, such as "wait 1".
		switch ( word . Length == 0 ? "" : word [ 0 ] + " " + ( word . Length - 1 ) ) {
		case "click 1" :
			// The first active behaviour that declares a public, parameterless method named arg
			// gets it called. Then one frame of 0.1 s plays so the click's effects run.
			MonoBehaviour target = Object . FindObjectsOfType < MonoBehaviour > ( ) . FirstOrDefault ( b => Button ( b , arg ) != null ) ;
			if ( target == null ) {
				goto default ;
			}
			Engine . Call ( target , arg ) ;
			Engine . Frame ( 0.1f ) ;
			break ;
		case "key 1" :
			if ( ! Enum . TryParse ( arg , out key ) ) {
				goto default ;
			}
			// The key is held for exactly one frame: Input.GetKey sees it in that frame's Update
			// and not after.
			Engine . keys . Add ( key ) ;
			Engine . Frame ( 0.1f ) ;
			Engine . keys . Remove ( key ) ;
			break ;
		case "wait 1" :
			if ( ! float . TryParse ( arg , out number ) ) {
				goto default ;
			}
			// Plays round(seconds × 10) frames of 0.1 s real time: wait 4.3 plays 43 frames, wait
			// 0.04 none. Scripts see each step times Time.timeScale, so at scale 0.5, wait 2 moves
			// scaled time by 1 s. The loop stops early once the game quits.
			for ( int i = 0 ; i < Math . Round ( number * 10 ) && ! Engine . quit ; i++ ) {
				Engine . Frame ( 0.1f ) ;
			}
			break ;
		case "touch 1" :
			GameObject place = GameObject . Find ( arg ) ;
			if ( ! truck || ! place ) {
				goto default ;
			}
			// No collision is computed. The truck is put on the place's position, and
			// OnTriggerEnter is sent with the truck's Collider to each behaviour on the place.
			truck . transform . position = place . transform . position ;
			place . SendMessage ( "OnTriggerEnter" , truck . GetComponent < Collider > ( ) ) ;
			Engine . Frame ( 0.1f ) ;
			break ;
		case "drive 1" :
			if ( ! truck || ! float . TryParse ( arg , out number ) ) {
				goto default ;
			}
			// Only the velocity's z is set and no frame plays. Scripts see the new velocity on the
			// next frame that a later command plays.
			truck . GetComponent < Rigidbody > ( ) . velocity = new Vector3 ( 0 , 0 , number ) ;
			break ;
		case "ground 1" :
			if ( ! truck || arg != "on" && arg != "off" ) {
				goto default ;
			}
			// GetComponentsInChildren skips inactive children. Each wheel found gets the flag that
			// WheelCollider.GetGroundHit returns.
			foreach ( WheelCollider wheel in truck . GetComponentsInChildren < WheelCollider > ( ) ) {
				wheel . grounded = arg == "on" ;
			}
			break ;
		case "pref 2" :
			// The value is stored as a string, so PlayerPrefs.GetInt on this key gives 0. word[2]
			// exists because the case needs two arguments.
			PlayerPrefs . SetString ( arg , word [ 2 ] ) ;
			break ;
		case "gizmos 0" :
			// Sends OnDrawGizmos to each started, enabled behaviour of an active object without
			// playing a frame.
			Engine . Send ( "OnDrawGizmos" ) ;
			break ;
		case "show 0" :
			ScoreManager score = Object . FindObjectOfType < ScoreManager > ( ) ;
			// score falls back to 0 when no active ScoreManager exists.
			Console . WriteLine ( "scene " + Application . loadedLevelName + ", timeScale " + Time . timeScale + ", LevelNumberM " + LockingManagementMountain . LevelNumberM + ", score " + ( score ? score . score : 0 ) ) ;
			foreach ( GameObject item in Engine . objects . Where ( g => g . activeInHierarchy ) ) {
				// Skip(1) drops the Transform that every GameObject gets first, in its
				// constructor.
				Console . WriteLine ( "  " + item . name + " " + item . transform . position + ": " + string . Join ( ", " , item . GetComponents < Component > ( ) . Skip ( 1 ) ) ) ;
			}
			Console . WriteLine ( "PlayerPrefs: " + string . Join ( ", " , Engine . prefs ) ) ;
			break ;
		default :
			Console . WriteLine ( usage ) ;
			break ;
		}
	}
	
	/// <summary>
	/// A UI button: a public method of the script's own, with no parameters.
	/// </summary>
	static MethodInfo Button ( MonoBehaviour script , string name ) {
		// DeclaredOnly keeps inherited members such as StartCoroutine out, and the parameter check
		// keeps out methods that need arguments. A null name matches nothing.
		return script . GetType ( ) . GetMethods ( BindingFlags . Instance | BindingFlags . Public | BindingFlags . DeclaredOnly ) . FirstOrDefault ( m => m . Name == name && m . GetParameters ( ) . Length == 0 ) ;
	}
	
	/// <summary>
	/// new GameObject registers the object in the loaded scene's list. An object built inactive
	/// hides itself and its children from Find and FindObjectsOfType.
	/// </summary>
	static GameObject Child ( GameObject parent , string name , bool active = true ) {
		GameObject item = new GameObject ( name ) ;
		item . transform . parent = parent . transform ;
		item . SetActive ( active ) ;
		return item ;
	}
	
	static void MainMenu ( ) {
		GameObject menu = new GameObject ( "Menu" ) ;
		// Play runs now, while the source is enabled, so isPlaying is already true.
		menu . AddComponent < AudioSource > ( ) . Play ( ) ;
		LockingManagementMountain locking = menu . AddComponent < LockingManagementMountain > ( ) ;
		// Index i holds Level(i+2) and Locked(i+2), so the arrays cover levels 2 to 28: index 3 is
		// Level5 and Locked5. Level 1 has no entries.
		locking . LevelsNo = new GameObject [ 27 ] ;
		locking . LevelLocked = new GameObject [ 27 ] ;
		for ( int i = 0 ; i < 27 ; i++ ) {
			locking . LevelsNo [ i ] = Child ( menu , "Level" + ( i + 2 ) ) ;
			locking . LevelLocked [ i ] = Child ( menu , "Locked" + ( i + 2 ) ) ;
		}
		// These start hidden. The tests expect the scripts to show PP on a first run and
		// LoadingSplash when a level is picked.
		locking . PP = Child ( menu , "PP" , false ) ;
		locking . LoadingSplash = Child ( menu , "LoadingSplash" , false ) ;
		MenuManager manager = menu . AddComponent < MenuManager > ( ) ;
		manager . escape = Child ( menu , "ExitDialog" , false ) ;
		manager . loadingPanel = Child ( menu , "LoadingPanel" , false ) ;
		manager . setting = Child ( menu , "Settings" ) ;
		manager . score = menu . AddComponent < ScoreManager > ( ) ;
		manager . anim = menu . AddComponent < Animator > ( ) ;
	}
	
	/// <summary>
	/// GamePlay and Challenge: the truck, 152 waypoints away from the origin, the checkpoint that
	/// follows them, the destination and the panels.
	/// </summary>
	static void Level ( ) {
		GameObject manager = new GameObject ( "GameManager" ) ;
		GameMaster master = manager . AddComponent < GameMaster > ( ) ;
		manager . AddComponent < AudioSource > ( ) ;
		// The panels hang under Canvas. GamePlayPanel and LoadingSplash start shown, and the other
		// three start hidden.
		GameObject canvas = new GameObject ( "Canvas" ) ;
		master . GamePlayPanel = Child ( canvas , "GamePlayPanel" ) ;
		master . PausePanel = Child ( canvas , "PausePanel" , false ) ;
		master . GameOverPanel = Child ( canvas , "GameOverPanel" , false ) ;
		master . LevelCompletPanel = Child ( canvas , "LevelCompletPanel" , false ) ;
		master . LoadingSplash = Child ( canvas , "LoadingSplash" ) ;
		// Timer and Damage sit under GamePlayPanel and Score under PausePanel, so each is active
		// only while its panel is.
		master . TimerTex = Child ( master . GamePlayPanel , "Timer" ) . AddComponent < Text > ( ) ;
		master . damageText = Child ( master . GamePlayPanel , "Damage" ) . AddComponent < Text > ( ) ;
		master . scoreText = Child ( master . PausePanel , "Score" ) . AddComponent < Text > ( ) ;
		master . EnvGameplay = new GameObject ( "EnvGameplay" ) ;
		// EnvGameplay starts hidden. The tests expect it to show once a level has started.
		master . EnvGameplay . SetActive ( false ) ;
		
		GameObject truck = new GameObject ( "Truck" ) ;
		// The tests expect the checkpoint and the destination to ignore a truck without the Player
		// tag.
		truck . tag = "Player" ;
		truck . AddComponent < Collider > ( ) ;
		truck . AddComponent < RCC_CarControllerV3 > ( ) ;
		truck . AddComponent < AudioSource > ( ) ;
		HitGround ground = truck . AddComponent < HitGround > ( ) ;
		ground . playerRigid = truck . AddComponent < Rigidbody > ( ) ;
		ground . wheelCol = new WheelCollider [ 4 ] ;
		for ( int i = 0 ; i < 4 ; i++ ) {
			// The ground command reaches these four wheels through GetComponentsInChildren.
			Child ( truck , "Wheel" + i ) . AddComponent < WheelCollider > ( ) ;
		}
		ground . dustFx = new [ ] { Child ( truck , "Dust0" ) , Child ( truck , "Dust1" ) } ;
		foreach ( GameObject dust in ground . dustFx ) {
			dust . AddComponent < ParticleSystem > ( ) ;
		}
		
		GameObject path = new GameObject ( "Waypoints" ) ;
		// Waypoint i ends up at (100, 0, 50 + 10i): Waypoint0 at z 50, Waypoint22 at z 270,
		// Waypoint151 at z 1560.
		path . transform . position = new Vector3 ( 100 , 0 , 50 ) ;
		RCC_AIWaypointsContainer container = path . AddComponent < RCC_AIWaypointsContainer > ( ) ;
		for ( int i = 0 ; i < 152 ; i++ ) {
			Transform waypoint = Child ( path , "Waypoint" + i ) . transform ;
			waypoint . localPosition = new Vector3 ( 0 , 0 , 10 * i ) ;
			container . waypoints . Add ( waypoint ) ;
		}
		
		TimeCounter timer = new GameObject ( "TimeCounter" ) . AddComponent < TimeCounter > ( ) ;
		GameObject checkpoints = new GameObject ( "Checkpoints" ) ;
		GameObject checkpoint = Child ( checkpoints , "Checkpoint" ) ;
		checkpoint . AddComponent < Collider > ( ) ;
		checkpoint . AddComponent < AudioSource > ( ) ;
		checkpoint . AddComponent < Renderer > ( ) ;
		checkpoint . AddComponent < ChangeOffsetsCheckPoints > ( ) ;
		// The handler gets the waypoint list it moves the checkpoint along and the timer it sets.
		ChekpointHandler handler = checkpoint . AddComponent < ChekpointHandler > ( ) ;
		handler . container = container ;
		handler . timeset = timer ;
		handler . scoreAnim = checkpoint . AddComponent < Animation > ( ) ;
		// Animation.Play records only clips in this list, so Score is the only clip that can show
		// as playing.
		handler . scoreAnim . clips . Add ( "Score" ) ;
		GameObject arrows = Child ( checkpoints , "SideArrows" ) ;
		arrows . AddComponent < Renderer > ( ) ;
		arrows . AddComponent < ChangeOffsetSideArrows > ( ) ;
		
		GameObject destination = new GameObject ( "Destination" ) ;
		// The destination sits at z 1600, 40 beyond Waypoint151.
		destination . transform . position = new Vector3 ( 100 , 0 , 1600 ) ;
		destination . AddComponent < Collider > ( ) ;
		// Destination holds the Checkpoints root. The tests expect that root to be hidden once the
		// level is finished.
		destination . AddComponent < Destination > ( ) . Checkpoints = checkpoints ;
		destination . AddComponent < DrawGizmos > ( ) ;
		// ScoreManager.Instance points to this one after the next frame's Awake.
		new GameObject ( "ScoreManager" ) . AddComponent < ScoreManager > ( ) ;
		// The Arrow starts hidden under an active Level5Arrow root. The tests expect level 19 to
		// show it.
		Child ( new GameObject ( "Level5Arrow" ) , "Arrow" , false ) ;
	}
}
