#pragma warning disable 618, 169, 162, 168
using UnityEngine;
using UnityEngine.UI;
public class ChangeOffsetsCheckPoints : MonoBehaviour {
	
	public float scrollSpeed = 0.3f;
	
	private Renderer rend;
	
	// Use this for initialization
	private void  Start ( ) {
		rend = GetComponent < Renderer > ( ) ;
	}
	
	
	// Update is called once per frame
	private void  Update ( ) {
		// Time.time is scaled time, so the scroll slows with timeScale and stops at zero.
		float offset = Time.time * this.scrollSpeed;
		// Reading material gives this renderer its own material instance.
		this.rend.material.mainTextureOffset = new Vector2 ( - offset , 0f ) ;
	}
}
