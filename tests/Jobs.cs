// The jobs in JOBS.md, played through the
// example's scenes: a button is its public method, a trigger the truck's touch, time passes in frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly : CollectionBehavior ( DisableTestParallelization = true ) ]

public class Jobs {
	StringWriter output = new StringWriter ( ) ;
	
	/// <summary>
	/// Each test starts a new run of the game from a clean engine, at the menu.
	/// </summary>
	public Jobs ( ) {
		Console . SetOut ( output ) ;
		Engine . Reset ( ) ;
		LockingManagementMountain . LevelNumberM = 1 ;
		Host . Start ( ) ;
	}
	
	/// <summary>
	/// Plays the lines and returns what the game wrote meanwhile.
	/// </summary>
	string Play ( params string[] lines ) {
		int start = output . GetStringBuilder ( ) . Length ;
		foreach ( string line in lines ) {
			Host . Run ( line ) ;
		}
		return output . ToString ( ) . Substring ( start ) ;
	}
	
	void Level ( int level ) {
		Play ( "click LoadLevel" + level , "wait 4.3" ) ;
	}
	
	static GameObject Scene ( string name ) {
		return Engine . objects . First ( g => g . name == name ) ;
	}
	
	static Vector3 Position ( string name ) {
		return Scene ( name ) . transform . position ;
	}
	
	static int Score ( ) {
		return ScoreManager . Instance . score ;
	}
	
	[Fact]
	public void TouchingTheCheckpointScoresAndMovesItOn ( ) {
		Play ( "pref SoundOn True" ) ;
		Level ( 3 ) ;
		Play ( "touch Checkpoint" ) ;
		GameObject checkpoint = Scene ( "Checkpoint" ) ;
		Assert . True ( checkpoint . GetComponent < AudioSource > ( ) . isPlaying ) ;
		Assert . Equal ( 20 , Score ( ) ) ;
		Assert . Equal ( "Score" , checkpoint . GetComponent < Animation > ( ) . playing ) ;
		Assert . Equal ( Position ( "Waypoint23" ) , checkpoint . transform . position ) ;
	}
}
