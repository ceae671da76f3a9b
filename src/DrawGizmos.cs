#pragma warning disable 618, 169, 162, 168
using UnityEngine;
using UnityEngine.UI;
public class DrawGizmos : MonoBehaviour {
	
	
	// Use this for initialization
	private void  Start ( ) {
		
	}
	
	
	// Update is called once per frame
	private void  Update ( ) {
		
	}
	/// <summary>
	/// Editor marker: a red sphere of radius 1 at this object, drawn whether or not it is selected.
	/// </summary>
	private void  OnDrawGizmos ( ) {
		Gizmos . color = Color . red ;
		Gizmos . DrawSphere ( transform . position , 1f ) ;
	}
}
