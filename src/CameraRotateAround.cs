using UnityEngine;

public class CameraRotateAround : MonoBehaviour {
public GameObject PlayerTruck;
	public int Speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	transform.RotateAround(PlayerTruck.transform.position,Vector3.up,Time.deltaTime*Speed);
	}
}
