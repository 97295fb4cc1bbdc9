/*
 * Marks this object in the editor with a half-transparent 2×7×10 box.
 */
using UnityEngine;

public class BreakZoneGizmos : MonoBehaviour {

	void OnDrawGizmos() {	
		
		
		Gizmos.color = new Color(3f,0f,0f,.5f);
		Gizmos.DrawCube(transform.position ,new Vector3(2, 7, 10));
	}
}
