using UnityEngine;

public class InputControlManager : MonoBehaviour {
	public GameObject[] objects;
	

	// Use this for initialization
	void Start () {

		RCCCarControllerV2[] ObjectArray;
		ObjectArray = FindObjectsOfType<RCCCarControllerV2>();
		
		objects = new GameObject[ObjectArray.Length]; // create a new array of the same size. 
		
		for(int j=0; j< ObjectArray.Length; j++) {
			objects[j] = ObjectArray[j].gameObject;         //store each car in an array.
		}

		foreach (GameObject objectt in objects)
		{
			objectt.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			objectt.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void MobileInput()
	{ 	
		
		RCCCarControllerV2[] ObjectArray;
		ObjectArray = FindObjectsOfType<RCCCarControllerV2>();
		
		objects = new GameObject[ObjectArray.Length]; // create a new array of the same size. 
		
		for(int j=0; j< ObjectArray.Length; j++) {
			objects[j] = ObjectArray[j].gameObject;         //store each car in an array.
		}

		foreach (GameObject objectt in objects)
		{
			objectt.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			objectt.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
		}
	}

	public void Steering()
	{ 	
		
		RCCCarControllerV2[] ObjectArray;
		ObjectArray = FindObjectsOfType<RCCCarControllerV2>();
		
		objects = new GameObject[ObjectArray.Length]; // create a new array of the same size. 
		
		for(int j=0; j< ObjectArray.Length; j++) {
			objects[j] = ObjectArray[j].gameObject;         //store each car in an array.
		}

		foreach (GameObject objectt in objects)
		{
			objectt.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			objectt.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
		}
	}

	public void TitltControl()
	{ 	
		
		RCCCarControllerV2[] ObjectArray;
		ObjectArray = FindObjectsOfType<RCCCarControllerV2>();
		
		objects = new GameObject[ObjectArray.Length]; // create a new array of the same size. 
		
		for(int j=0; j< ObjectArray.Length; j++) {
			objects[j] = ObjectArray[j].gameObject;         //store each car in an array.
		}

		foreach (GameObject objectt in objects)
		{
			objectt.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;

		}
	}
}
