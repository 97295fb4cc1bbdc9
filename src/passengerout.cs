using UnityEngine;

public class passengerout : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		Destroy (this.gameObject, 10.0f);
	}
	
}
