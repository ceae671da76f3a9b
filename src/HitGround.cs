/*
 * Starts or stops the dust particle systems every frame. Dust plays only while a wheel touches the
 * ground and the player's rigidbody moves faster than 5 units per second.
 */
#pragma warning disable 618, 169, 162, 168
using UnityEngine;
using UnityEngine.UI;
public class HitGround : MonoBehaviour {
	public WheelCollider[] wheelCol ;
	public GameObject[] dustFx ;
	private bool isGrounded ;
	public Rigidbody playerRigid ;
	
	public float playerSpeed ;
	// Use this for initialization
	private void  Start ( ) {
		for ( int y = 0 ;
		     y < wheelCol . Length ;
		     y++ ) {
			wheelCol = gameObject . GetComponentsInChildren < WheelCollider > ( ) ;
		}
		// If no rigidbody is assigned, the one on the object tagged Player is used.
		if ( ! playerRigid ) {
			playerRigid = GameObject . FindGameObjectWithTag ( "Player" ) . GetComponent < Rigidbody > ( ) ;
		}
	}
	
	
	// Update is called once per frame
	private void  Update ( ) {
		// Speed is the magnitude of the velocity, so the direction of travel makes no difference.
		playerSpeed = playerRigid . velocity . magnitude ;
		BlowDust ( ) ;
	}
	private void  FixedUpdate ( ) {
		// Grounded while any wheel touches the ground: the first wheel that does ends the loop.
		foreach ( WheelCollider item in wheelCol ) {
			WheelHit hit ;
			if ( item . GetGroundHit ( out hit ) ) {
				isGrounded = true ;
				break ;
			} else {
				isGrounded = false;
			}
		}
	}
	private void BlowDust ( ) {
		for ( int y = 0 ;
		     y < dustFx . Length ;
		     y++ ) {
			
			// Each dust object must carry a ParticleSystem, or GetComponent returns null and the
			// call throws.
			if ( isGrounded && playerSpeed > 5 ) {
				dustFx [ y ] . gameObject . GetComponent < ParticleSystem > ( ) . Play ( ) ;
			} else {
				dustFx [ y ] . gameObject . GetComponent < ParticleSystem > ( ) . Stop ( ) ;
			}
		}
	}
}
