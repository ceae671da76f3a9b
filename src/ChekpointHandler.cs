/*
 * Moves a single trigger object along the waypoints of an AI waypoint container, one waypoint for
 * each pass of the player. Start reads the static level number chosen on the level menu, picks the
 * waypoint the marker begins on, gives a minutes and seconds limit to a TimeCounter, and then
 * snaps the marker onto that waypoint. Each time the object tagged Player enters the trigger,
 * OnTriggerEnter plays this object's sound, awards 20 points through the ScoreManager singleton
 * and moves the marker to the next waypoint, wrapping to the first one after the last.
 */
#pragma warning disable 618, 169, 162, 168
using UnityEngine;
using UnityEngine.UI;
public class ChekpointHandler : MonoBehaviour {
	public RCC_AIWaypointsContainer container ;
	public int currentPoint ;
	public int totalPoints ;
	public Animation scoreAnim ;
	public TimeCounter timeset ;
	
	
	// Use this for initialization
	private void  Start ( ) {
		totalPoints = container . waypoints . Count ;
		
		//Levels Points----Level 1
		if ( LockingManagementMountain . LevelNumberM == 1 ) {
			// Each level block sets a start index into container.waypoints and a time limit, and
			// that index must be below the waypoint count or the positioning after the blocks
			// throws. A level number outside 1 to 29 matches no block, so the marker keeps
			// currentPoint's inspector value and the TimeCounter is left unchanged.
			currentPoint = 4 ;
			TimeSetLevels ( 0 , 45 ) ;
			
		}
		
		//Level 2
		if ( LockingManagementMountain . LevelNumberM == 2 ) {
			currentPoint = 12 ;
			TimeSetLevels ( 1 , 0 ) ;
			
		}
		//Level 3
		if ( LockingManagementMountain . LevelNumberM == 3 ) {
			currentPoint = 22 ;
			TimeSetLevels ( 1 , 30 ) ;
		}
		//Level 4
		if ( LockingManagementMountain . LevelNumberM == 4 ) {
			currentPoint = 35 ;
			
			TimeSetLevels ( 2 , 0 ) ;
		}
		//Level 5
		if ( LockingManagementMountain . LevelNumberM == 5 ) {
			currentPoint = 49 ;
			TimeSetLevels ( 1 , 30 ) ;
		}
		//Level 6
		if ( LockingManagementMountain . LevelNumberM == 6 ) {
			currentPoint = 56 ;
			TimeSetLevels ( 1 , 15 ) ;
		}
		//Level 7
		if ( LockingManagementMountain . LevelNumberM == 7 ) {
			currentPoint = 62 ;
			TimeSetLevels ( 2 , 0 ) ;
		}
		//Level 8
		if ( LockingManagementMountain . LevelNumberM == 8 ) {
			
			currentPoint = 81 ;
			TimeSetLevels ( 4 , 0 ) ;
			
		}
		//Level 9
		if ( LockingManagementMountain . LevelNumberM == 9 ) {
			
			currentPoint = 102 ;
			TimeSetLevels ( 2 , 30 ) ;
		}
		//Level 10
		if ( LockingManagementMountain . LevelNumberM == 10 ) {
			currentPoint = 115 ;
			
			TimeSetLevels ( 3 , 0 ) ;
		}
		//Level 11
		if ( LockingManagementMountain . LevelNumberM == 11 ) {
			currentPoint = 128 ;
			
			TimeSetLevels ( 3 , 0 ) ;
		}
		//Level 12
		if ( LockingManagementMountain . LevelNumberM == 12 ) {
			currentPoint = 151 ;
			TimeSetLevels ( 3 , 0 ) ;
		}
		//Level 13
		if ( LockingManagementMountain . LevelNumberM == 13 ) {
			// Levels 13, 19, 20, 28 and 29 all start the marker on the first waypoint.
			currentPoint = 0 ;
			
			TimeSetLevels ( 3 , 0 ) ;
		}
		//Level 14
		if ( LockingManagementMountain . LevelNumberM == 14 ) {
			currentPoint = 12 ;
			TimeSetLevels ( 2 , 0 ) ;
		}
		
		//Level 15
		if ( LockingManagementMountain . LevelNumberM == 15 ) {
			currentPoint = 92 ;
			TimeSetLevels ( 2 , 0 ) ;
		}
		//Level 16
		if ( LockingManagementMountain . LevelNumberM == 16 ) {
			
			currentPoint = 111 ;
			TimeSetLevels ( 2 , 30 ) ;
		}
		//Level 17
		if ( LockingManagementMountain . LevelNumberM == 17 ) {
			currentPoint = 121 ;
			TimeSetLevels ( 3 , 0 ) ;
			
		}
		//Level 18
		if ( LockingManagementMountain . LevelNumberM == 18 ) {
			
			currentPoint = 127 ;
			TimeSetLevels ( 3 , 30 ) ;
		}
		//Level 19
		if ( LockingManagementMountain . LevelNumberM == 19 ) {
			
			currentPoint = 0 ;
			
			TimeSetLevels ( 2 , 30 ) ;
			
			// Level 19 also switches on the first child of the scene object named Level5Arrow.
			// GameObject.Find returns null when no active object has that name, and the call then
			// throws.
			GameObject . Find ( "Level5Arrow" ) . transform . GetChild ( 0 ) . gameObject . SetActive ( true ) ;
		}
		//Level 20
		if ( LockingManagementMountain . LevelNumberM == 20 ) {
			currentPoint = 0 ;
			
			TimeSetLevels ( 3 , 30 ) ;
		}
		//Level 21
		if ( LockingManagementMountain . LevelNumberM == 21 ) {
			currentPoint = 31 ;
			
			TimeSetLevels ( 4 , 0 ) ;
		}
		
		//Level 22
		if ( LockingManagementMountain . LevelNumberM == 22 ) {
			currentPoint = 57 ;
			
			TimeSetLevels ( 4 , 30 ) ;
		}
		//Level 23
		if ( LockingManagementMountain . LevelNumberM == 23 ) {
			currentPoint = 84 ;
			
			TimeSetLevels ( 4 , 30 ) ;
		}
		//Level 24
		
		if ( LockingManagementMountain . LevelNumberM == 24 ) {
			currentPoint = 92 ;
			
			TimeSetLevels ( 3 , 0 ) ;
		}
		//Level 25
		if ( LockingManagementMountain . LevelNumberM == 25 ) {
			
			currentPoint = 111 ;
			TimeSetLevels ( 3 , 0 ) ;
		}
		//Level 26
		if ( LockingManagementMountain . LevelNumberM == 26 ) {
			
			currentPoint = 121 ;
			
			TimeSetLevels ( 2 , 30 ) ;
		}
		//Level 27
		if ( LockingManagementMountain . LevelNumberM == 27 ) {
			currentPoint = 127 ;
			
			TimeSetLevels ( 5 , 0 ) ;
		}
		//Level 28
		if ( LockingManagementMountain . LevelNumberM == 28 ) {
			currentPoint = 0 ;
			TimeSetLevels ( 8 , 0 ) ;
			
		}
		//Level 29
		if ( LockingManagementMountain . LevelNumberM == 29 ) {
			currentPoint = 0 ;
			
			TimeSetLevels ( 9 , 0 ) ;
		}
		// Position and rotation are copied together, so the trigger sits on the waypoint and faces
		// the same way it does.
		transform . position = container . waypoints [ currentPoint ] . transform . position ;
		transform . rotation = container . waypoints [ currentPoint ] . transform . rotation ;
		
	}
	
	
	// Update is called once per frame
	private void  Update ( ) {
		
	}
	
	private void  OnTriggerEnter ( Collider coll ) {
		if ( coll . gameObject . tag == "Player" ) {
			// IF COLLIDER IS THE PLAYER..
			GetComponent < AudioSource > ( ) . Play ( ) ;
			// At or past the last index the marker goes back to waypoint 0 and no score is given.
			// With 160 waypoints, index 158 advances to 159 and earns 20, while index 159 wraps to
			// 0.
			if ( currentPoint >= container . waypoints . Count - 1 ) {
				// IF THE CURRENT POINT IS THE LAST POINT, RESET THE POINT AND SET POINTER POSITION TO FIRST POINT.
				currentPoint = 0 ;
				transform . position = container . waypoints [ currentPoint ] . transform . position ;
				transform . rotation = container . waypoints [ currentPoint ] . transform . rotation ;
			} else {
				// IF NOT THE FINAL POINT, SET POINTER POSITION TO THE NEXT POINT.
				//Score Methods
				
				
				ScoreManager . Instance . AddScore ( 20 ) ;
				scoreAnim . Play ( "Score" ) ;
				// The index is raised before the move, so the marker goes to the waypoint after
				// the one just passed.
				currentPoint += 1 ;
				transform . position = container . waypoints [ currentPoint ] . transform . position ;
				transform . rotation = container . waypoints [ currentPoint ] . transform . rotation ;
				
				
			}
		}
	}
	/// <summary>
	/// Minutes and seconds are passed separately, so (1, 30) is a limit of one minute thirty.
	/// </summary>
	private void TimeSetLevels ( float m , float s ) {
		timeset . Minutes = m ;
		timeset . Seconds = s ;
		
	}
	
}
