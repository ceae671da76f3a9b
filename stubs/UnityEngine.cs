// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only
// the members that the game's scripts call, plus Engine, the loop of frames, scenes and coroutines
// that a host drives. It renders, plays and simulates nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// The host's side of the engine: the scenes in build order, the loaded scene's objects, the
	/// keys held, and one frame at a time.
	/// </summary>
	public static class Engine {
		public static List < KeyValuePair < string , Action > > scenes = new List < KeyValuePair < string , Action > > ( ) ;
		public static List < GameObject > objects = new List < GameObject > ( ) ;
		public static Dictionary < string , object > prefs = new Dictionary < string , object > ( ) ;
		public static HashSet < KeyCode > keys = new HashSet < KeyCode > ( ) ;
		public static int scene = - 1 ;
		public static bool quit ;
		internal static int next = - 1 ;
		internal static double now ;
		static List < KeyValuePair < IEnumerator , double > > routines = new List < KeyValuePair < IEnumerator , double > > ( ) ;
		
		/// <summary>
		/// A new run: no scene, no prefs, no keys, time at 0 and running at scale 1.
		/// </summary>
		public static void Reset ( ) {
			objects . Clear ( ) ;
			routines . Clear ( ) ;
			prefs . Clear ( ) ;
			keys . Clear ( ) ;
			scene = next = - 1 ;
			quit = false ;
			now = 0 ;
			Time . timeScale = 1 ;
			Advertisements . Advertisement . isInitialized = false ;
		}
		
		/// <summary>
		/// Loads the pending scene, then Awake, Start, FixedUpdate, Update and the coroutines that are
		/// due, for the active objects. step is real time; the scripts see it times timeScale.
		/// </summary>
		public static void Frame ( float step ) {
			if ( next >= 0 ) {
				foreach ( GameObject item in objects ) {
					item . components . ForEach ( c => c . destroyed = true ) ;
					item . destroyed = true ;
				}
				objects = new List < GameObject > ( ) ;
				routines . Clear ( ) ;
				scene = next ;
				next = - 1 ;
				scenes [ scene ] . Value ( ) ;
			}
			Time . deltaTime = step * Time . timeScale ;
			now += Time . deltaTime ;
			// Awake runs here, on the next Frame, for each behaviour not yet awake. A component
			// added by a script therefore waits for the next frame, unlike Unity, which calls
			// Awake as soon as the component is added to an active object.
			foreach ( MonoBehaviour item in Behaviours ( ) . Where ( b => ! b . awake ) ) {
				item . awake = true ;
				Call ( item , "Awake" ) ;
			}
			foreach ( MonoBehaviour item in Behaviours ( ) . Where ( b => b . awake && ! b . started && b . enabled ) ) {
				item . started = true ;
				Call ( item , "Start" ) ;
			}
			// FixedUpdate runs once per Frame whatever the step, unlike Unity, which runs it zero
			// or more times per frame to keep a fixed timestep.
			Send ( "FixedUpdate" ) ;
			Send ( "Update" ) ;
			foreach ( var item in routines . Where ( r => r . Value <= now + 1e-6 ) . ToList ( ) ) {
				routines . Remove ( item ) ;
				Step ( item . Key ) ;
			}
		}
		
		/// <summary>
		/// Calls method on every started, enabled behaviour of an active object, as for Update.
		/// </summary>
		public static void Send ( string method ) {
			foreach ( MonoBehaviour item in Behaviours ( ) . Where ( b => b . started && b . enabled ) ) {
				Call ( item , method ) ;
			}
		}
		
		static List < MonoBehaviour > Behaviours ( ) {
			return Object . FindObjectsOfType < MonoBehaviour > ( ) . ToList ( ) ;
		}
		
		/// <summary>
		/// Calls a method by name, private or not; what it throws is logged and play goes on.
		/// </summary>
		public static void Call ( object target , string method , params object[] args ) {
			MethodInfo info = target . GetType ( ) . GetMethod ( method , BindingFlags . Instance | BindingFlags . Public | BindingFlags . NonPublic ) ;
			try {
				info ? . Invoke ( target , args ) ;
			} catch ( TargetInvocationException e ) {
				Console . WriteLine ( "Exception in " + target + "." + method + ": " + e . InnerException . Message ) ;
			}
		}
		
		/// <summary>
		/// Runs a coroutine to its next yield; a WaitForSeconds resumes it once scaled time has moved
		/// on by that much, anything else on the next frame.
		/// </summary>
		internal static void Step ( IEnumerator routine ) {
			if ( routine . MoveNext ( ) ) {
				WaitForSeconds wait = routine . Current as WaitForSeconds ;
				routines . Add ( new KeyValuePair < IEnumerator , double > ( routine , now + ( wait == null ? 0 : wait . seconds ) ) ) ;
			}
		}
		
		internal static void Load ( int index , string name ) {
			if ( index < 0 || index >= scenes . Count ) {
				Console . WriteLine ( "Error: scene '" + name + "' is not in the build" ) ;
			} else {
				next = index ;
			}
		}
	}
	
	public class Object {
		internal bool destroyed ;
		string objectName ;
		public virtual string name {
			get { return objectName ; }
			set { objectName = value ; }
		}
		public static implicit operator bool ( Object o ) {
			return o != null && ! o . destroyed ;
		}
		public static T[] FindObjectsOfType < T > ( ) {
			return Engine . objects . Where ( g => g . activeInHierarchy ) . SelectMany ( g => g . GetComponents < T > ( ) ) . ToArray ( ) ;
		}
		public static T FindObjectOfType < T > ( ) {
			return FindObjectsOfType < T > ( ) . FirstOrDefault ( ) ;
		}
		/// <summary>
		/// Gives only the type's name, unlike Unity, where ToString gives the object's name
		/// followed by its type in parentheses.
		/// </summary>
		public override string ToString ( ) {
			return GetType ( ) . Name ;
		}
	}
	
	public class GameObject : Object {
		public string tag = "Untagged" ;
		public bool activeSelf = true ;
		public Transform transform ;
		internal List < Component > components = new List < Component > ( ) ;
		public GameObject ( string name ) {
			this . name = name ;
			transform = AddComponent < Transform > ( ) ;
			Engine . objects . Add ( this ) ;
		}
		public GameObject gameObject {
			get { return this ; }
		}
		public bool activeInHierarchy {
			get { return activeSelf && ( transform . parent == null || transform . parent . gameObject . activeInHierarchy ) ; }
		}
		public void SetActive ( bool value ) {
			activeSelf = value ;
		}
		public T AddComponent < T > ( ) where T : Component , new ( ) {
			T item = new T ( ) ;
			item . gameObject = this ;
			components . Add ( item ) ;
			return item ;
		}
		public T GetComponent < T > ( ) {
			return GetComponents < T > ( ) . FirstOrDefault ( ) ;
		}
		public T[] GetComponents < T > ( ) {
			return components . OfType < T > ( ) . ToArray ( ) ;
		}
		public T[] GetComponentsInChildren < T > ( ) {
			return GetComponents < T > ( ) . Concat ( transform . children . Where ( c => c . gameObject . activeInHierarchy ) . SelectMany ( c => c . gameObject . GetComponentsInChildren < T > ( ) ) ) . ToArray ( ) ;
		}
		public static GameObject Find ( string name ) {
			return Engine . objects . FirstOrDefault ( g => g . activeInHierarchy && g . name == name ) ;
		}
		public static GameObject FindGameObjectWithTag ( string tag ) {
			return Engine . objects . FirstOrDefault ( g => g . activeInHierarchy && g . tag == tag ) ;
		}
		public void SendMessage ( string methodName , object value ) {
			foreach ( MonoBehaviour item in GetComponents < MonoBehaviour > ( ) ) {
				Engine . Call ( item , methodName , value ) ;
			}
		}
	}
	
	public class Component : Object {
		public GameObject gameObject ;
		public Transform transform {
			get { return gameObject . transform ; }
		}
		public override string name {
			get { return gameObject . name ; }
			set { gameObject . name = value ; }
		}
		public T GetComponent < T > ( ) {
			return gameObject . GetComponent < T > ( ) ;
		}
	}
	
	public class Behaviour : Component {
		public bool enabled = true ;
	}
	
	public class MonoBehaviour : Behaviour {
		internal bool awake , started ;
		public void StartCoroutine ( IEnumerator routine ) {
			Engine . Step ( routine ) ;
		}
		public static void print ( object message ) {
			Debug . Log ( message ) ;
		}
	}
	
	public class Transform : Component {
		Transform parentTransform ;
		internal List < Transform > children = new List < Transform > ( ) ;
		public Vector3 localPosition ;
		public Quaternion rotation ;
		public Transform parent {
			get { return parentTransform ; }
			// Setting a parent keeps localPosition, so the world position changes, unlike Unity,
			// which keeps the world position. The child is not taken off an earlier parent's list,
			// and a null parent is not accepted, whereas Unity takes null to detach.
			set {
				parentTransform = value ;
				value . children . Add ( this ) ;
			}
		}
		/// <summary>
		/// Adds the parents' localPositions only, with no rotation or scale, unlike Unity.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent . position + localPosition ; }
			set { localPosition = parent == null ? value : value - parent . position ; }
		}
		public Transform GetChild ( int index ) {
			return children [ index ] ;
		}
	}
	
	public struct Vector2 {
		public float x , y ;
		public Vector2 ( float x , float y ) {
			this . x = x ;
			this . y = y ;
		}
		public override string ToString ( ) {
			return "(" + x + ", " + y + ")" ;
		}
	}
	
	public struct Vector3 {
		public float x , y , z ;
		public Vector3 ( float x , float y , float z ) {
			this . x = x ;
			this . y = y ;
			this . z = z ;
		}
		public float magnitude {
			get { return ( float ) Math . Sqrt ( x * x + y * y + z * z ) ; }
		}
		public static Vector3 operator + ( Vector3 a , Vector3 b ) {
			return new Vector3 ( a . x + b . x , a . y + b . y , a . z + b . z ) ;
		}
		public static Vector3 operator - ( Vector3 a , Vector3 b ) {
			return new Vector3 ( a . x - b . x , a . y - b . y , a . z - b . z ) ;
		}
		public override string ToString ( ) {
			return "(" + x + ", " + y + ", " + z + ")" ;
		}
	}
	
	public struct Quaternion {
		public float x , y , z , w ;
	}
	
	public struct Color {
		public float r , g , b , a ;
		public static Color red = new Color { r = 1 , a = 1 } ;
		public override string ToString ( ) {
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")" ;
		}
	}
	
	public static class Mathf {
		public static float Floor ( float f ) {
			return ( float ) Math . Floor ( f ) ;
		}
		public static float Round ( float f ) {
			return ( float ) Math . Round ( f ) ;
		}
	}
	
	[AttributeUsage ( AttributeTargets . Field ) ]
	public class SerializeFieldAttribute : Attribute {
	}
	
	public static class Time {
		public static float timeScale = 1 ;
		public static float deltaTime ;
		public static float time {
			get { return ( float ) Engine . now ; }
		}
	}
	
	public class WaitForSeconds {
		internal float seconds ;
		public WaitForSeconds ( float seconds ) {
			this . seconds = seconds ;
		}
	}
	
	public static class Debug {
		public static void Log ( object message ) {
			Console . WriteLine ( message ) ;
		}
	}
	
	public static class Application {
		public static string loadedLevelName {
			get { return Engine . scene < 0 ? "" : Engine . scenes [ Engine . scene ] . Key ; }
		}
		public static void LoadLevel ( string name ) {
			Engine . Load ( Engine . scenes . FindIndex ( s => s . Key == name ) , name ) ;
		}
		public static void OpenURL ( string url ) {
			Console . WriteLine ( "OpenURL " + url ) ;
		}
		public static void Quit ( ) {
			Console . WriteLine ( "Application.Quit" ) ;
			Engine . quit = true ;
		}
	}
	
	public static class PlayerPrefs {
		/// <summary>
		/// Values live in Engine.prefs in memory and Engine.Reset clears them, unlike Unity, which
		/// saves them on the device.
		/// </summary>
		public static int GetInt ( string key ) {
			object value ;
			return Engine . prefs . TryGetValue ( key , out value ) && value is int ? ( int ) value : 0 ;
		}
		public static void SetInt ( string key , int value ) {
			Engine . prefs [ key ] = value ;
		}
		public static string GetString ( string key ) {
			object value ;
			return Engine . prefs . TryGetValue ( key , out value ) && value is string ? ( string ) value : "" ;
		}
		public static void SetString ( string key , string value ) {
			Engine . prefs [ key ] = value ;
		}
		public static bool HasKey ( string key ) {
			return Engine . prefs . ContainsKey ( key ) ;
		}
	}
	
	public enum KeyCode {
		Escape
	}
	
	public static class Input {
		public static bool GetKey ( KeyCode key ) {
			return Engine . keys . Contains ( key ) ;
		}
	}
	
	public class AudioSource : Behaviour {
		public bool isPlaying , mute ;
		/// <summary>
		/// A disabled source does not play, as in the engine.
		/// </summary>
		public void Play ( ) {
			isPlaying = enabled ;
		}
		public void Stop ( ) {
			isPlaying = false ;
		}
		public override string ToString ( ) {
			return "AudioSource enabled " + enabled + " playing " + isPlaying + " mute " + mute ;
		}
	}
	
	public class AudioListener : Behaviour {
	}
	
	public class Animation : Behaviour {
		public List < string > clips = new List < string > ( ) ;
		public string playing ;
		public void Play ( string animation ) {
			if ( clips . Contains ( animation ) ) {
				playing = animation ;
			}
		}
		public override string ToString ( ) {
			return "Animation playing " + playing ;
		}
	}
	
	public class Animator : Behaviour {
		Dictionary < string , bool > bools = new Dictionary < string , bool > ( ) ;
		public bool GetBool ( string name ) {
			return bools . GetValueOrDefault ( name ) ;
		}
		public void SetBool ( string name , bool value ) {
			bools [ name ] = value ;
		}
		public override string ToString ( ) {
			return "Animator " + string . Join ( " " , bools ) ;
		}
	}
	
	public class Rigidbody : Component {
		public Vector3 velocity ;
		public bool isKinematic ;
		public override string ToString ( ) {
			return "Rigidbody velocity " + velocity + " kinematic " + isKinematic ;
		}
	}
	
	public class Collider : Component {
	}
	
	public struct WheelHit {
	}
	
	public class WheelCollider : Collider {
		public bool grounded ;
		/// <summary>
		/// Returns the grounded flag that the host sets and leaves hit empty, unlike Unity, which
		/// reports a physics contact.
		/// </summary>
		public bool GetGroundHit ( out WheelHit hit ) {
			hit = new WheelHit ( ) ;
			return grounded ;
		}
		public override string ToString ( ) {
			return "WheelCollider grounded " + grounded ;
		}
	}
	
	public class ParticleSystem : Component {
		public bool isPlaying ;
		public void Play ( ) {
			isPlaying = true ;
		}
		public void Stop ( ) {
			isPlaying = false ;
		}
		public override string ToString ( ) {
			return "ParticleSystem playing " + isPlaying ;
		}
	}
	
	public class Material {
		public Vector2 mainTextureOffset ;
	}
	
	public class Renderer : Component {
		public Material material = new Material ( ) ;
		public override string ToString ( ) {
			return "Renderer offset " + material . mainTextureOffset ;
		}
	}
	
	public static class Gizmos {
		public static Color color ;
		public static void DrawSphere ( Vector3 center , float radius ) {
			Console . WriteLine ( "Gizmos sphere at " + center + " radius " + radius + " " + color ) ;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text ;
		public override string ToString ( ) {
			return "Text \"" + text + "\"" ;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode {
		Single
	}
	
	public struct Scene {
		public int buildIndex ;
	}
	
	public static class SceneManager {
		public static Scene GetActiveScene ( ) {
			return new Scene { buildIndex = Engine . scene } ;
		}
		/// <summary>
		/// mode is ignored and nothing is returned, whereas Unity returns an AsyncOperation. The
		/// scene is replaced at the start of the next Engine.Frame.
		/// </summary>
		public static void LoadSceneAsync ( int sceneBuildIndex , LoadSceneMode mode ) {
			Engine . Load ( sceneBuildIndex , "#" + sceneBuildIndex ) ;
		}
	}
}
