using UnityEngine;

public class MapCamMove : MonoBehaviour {
	public Transform player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Runs in LateUpdate so it copies the player's position after this frame's movement.
		// Rotation is left alone.
		transform.position = player.position;
	}
}
