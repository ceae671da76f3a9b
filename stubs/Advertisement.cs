// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): shows no ad and reaches no
// network; each call writes one line that says what it would do.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isInitialized ;
		public static void Initialize ( string gameId ) {
			isInitialized = true ;
			Console . WriteLine ( "Unity Ads: initialise " + gameId ) ;
		}
		/// <summary>
		/// An ad is ready once the plug-in is initialised.
		/// </summary>
		public static bool IsReady ( ) {
			return isInitialized ;
		}
		public static void Show ( ) {
			Console . WriteLine ( "Unity Ads: show a video ad" ) ;
		}
	}
}
