// Stand-ins for three classes of the outside car-controller package that src/ calls (the package is not
// served by any registry): only the members that src/ uses. They do no driving.
using UnityEngine;

// The player's car controller: the two control-mode flags that InputControlManager sets.
public class RCCCarControllerV2 : MonoBehaviour {
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
}

// The follow camera: how far behind and how high above the car it stays.
public class RCCCarCamera : MonoBehaviour {
	public float distance;
	public float height;
}

// Takes driving from the player's truck (the GameObject tagged "Player") and hands it back.
public class RCCCarChange : MonoBehaviour {
	public void Deselect () {
		GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().enabled = false;
	}

	public void Select () {
		GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().enabled = true;
	}
}
