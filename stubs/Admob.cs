// Stand-in for the AdMob plug-in (namespace admob): shows no banner or interstitial and reaches no
// network; each call writes one line that says what it would show or do.
using System;

namespace admob {
	public enum AdPosition {
		TOP_LEFT ,
		BOTTOM_LEFT
	}
	
	public class AdSize {
		public static AdSize Banner = new AdSize ( 320 , 50 ) ;
		int width , height ;
		public AdSize ( int width , int height ) {
			this . width = width ;
			this . height = height ;
		}
		public override string ToString ( ) {
			return width + "x" + height ;
		}
	}
	
	public class Admob {
		static Admob instance = new Admob ( ) ;
		public static Admob Instance ( ) {
			return instance ;
		}
		public void initAdmob ( string bannerID , string fullID ) {
			Console . WriteLine ( "AdMob: initialise " + bannerID + " " + fullID ) ;
		}
		public void loadInterstitial ( ) {
			Console . WriteLine ( "AdMob: load an interstitial" ) ;
		}
		public void showInterstitial ( ) {
			Console . WriteLine ( "AdMob: show an interstitial" ) ;
		}
		public void showBannerRelative ( AdSize size , AdPosition position , int marginY , string instanceName ) {
			Console . WriteLine ( "AdMob: show banner " + instanceName + " " + size + " at " + position ) ;
		}
		public void removeBanner ( string instanceName ) {
			Console . WriteLine ( "AdMob: remove banner " + instanceName ) ;
		}
	}
}
