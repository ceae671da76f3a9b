#pragma warning disable 618, 169, 162, 168
using UnityEngine;
using UnityEngine.UI;
public class ChangeOffsetSideArrows : MonoBehaviour {
	private Renderer rend;
	
	/// <summary>
	/// This is private, so the Inspector can't change it. It scrolls faster than the checkpoint
	/// texture at 0.3.
	/// </summary>
	private float scrollSpeed = 2.0f;
	
	// Use this for initialization
	private void  Start ( ) {
		rend = GetComponent < Renderer > ( ) ;
	}
	
	
	// Update is called once per frame
	private void  Update ( ) {
		float offset = Time.time * this.scrollSpeed;
		this.rend.material.mainTextureOffset = new Vector2 ( - offset , 0f ) ;
	}
}
