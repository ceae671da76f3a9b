// Stand-in for the ads mediation plug-in's AdsManager (AdMob, Unity Ads and AppLovin): shows no ad
// and reaches no network; each call writes one line that says what it would show.
using System;

public class AdsManager {
	public static AdsManager Instance = new AdsManager ( ) ;
	public void ShowAdmUnity ( ) {
		Console . WriteLine ( "AdsManager: show an AdMob or Unity interstitial" ) ;
	}
	public void loadApplovin ( ) {
		Console . WriteLine ( "AdsManager: load an AppLovin ad" ) ;
	}
	public void showApplovin ( ) {
		Console . WriteLine ( "AdsManager: show an AppLovin ad" ) ;
	}
	public void ShowUnityApplovin ( ) {
		Console . WriteLine ( "AdsManager: show a Unity or AppLovin ad" ) ;
	}
}
