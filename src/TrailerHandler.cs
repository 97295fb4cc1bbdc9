/*
 * At scene start, turns on at most one of four trailer objects and sets the follow camera's
 * distance and height, based on the static TrailerManager.TrailerSelected string chosen in the
 * menu. A trailer type gets distance 25 and height 12. "FreeDrive", an unknown string or null
 * hides all four trailers and uses 13 and 7. Nothing changes if the truck is inactive in the
 * hierarchy.
 */
using UnityEngine;

public class TrailerHandler : MonoBehaviour {
	public GameObject TruckPlayer;
	public GameObject Trailer;
	public GameObject Semi;
	public GameObject Tanker;
	public GameObject Logger;		

	public RCCCarCamera RCCCamra;
	public GameObject DestinationG;
	void Start () {
	
		if (TruckPlayer.gameObject.activeInHierarchy) {   
	
			// This if is separate from the chain below. For "FreeDrive" that chain's final else
			// sets the same values again, so both paths agree.
			if(TrailerManager.TrailerSelected == "FreeDrive")
			{
				
				RCCCamra.distance = 13;
				RCCCamra.height = 7;
				
				Trailer.gameObject.SetActive(false);
				Tanker.gameObject.SetActive(false);
				Semi.gameObject.SetActive(false);
				Logger.gameObject.SetActive(false);
			}
			
			// A null TrailerSelected, left unset when no trailer was chosen, fails every
			// comparison and reaches the final else.
			if(TrailerManager.TrailerSelected == "Trailer")
			{
				RCCCamra.distance = 25;
				RCCCamra.height = 12;
				
				Trailer.gameObject.SetActive(true);
				Tanker.gameObject.SetActive(false);
				Semi.gameObject.SetActive(false);
				Logger.gameObject.SetActive(false);
			}
			else if(TrailerManager.TrailerSelected == "Tanker")
			{
				RCCCamra.distance = 25;
				RCCCamra.height = 12;
				
				Trailer.gameObject.SetActive(false);
				Tanker.gameObject.SetActive(true);
				Semi.gameObject.SetActive(false);
				Logger.gameObject.SetActive(false);
			}
			else if(TrailerManager.TrailerSelected == "Semi")
			{
				RCCCamra.distance = 25;
				RCCCamra.height = 12;
				
				Trailer.gameObject.SetActive(false);
				Tanker.gameObject.SetActive(false);
				Semi.gameObject.SetActive(true);
				Logger.gameObject.SetActive(false);
			}
			else if(TrailerManager.TrailerSelected == "Logger")
			{
				RCCCamra.distance = 25;
				RCCCamra.height = 12;
				
				Trailer.gameObject.SetActive(false);
				Tanker.gameObject.SetActive(false);
				Semi.gameObject.SetActive(false);
				Logger.gameObject.SetActive(true);
			}
			else
			{
				RCCCamra.distance = 13;
				RCCCamra.height = 7;
				
				Trailer.gameObject.SetActive(false);
				Tanker.gameObject.SetActive(false);
				Semi.gameObject.SetActive(false);
				Logger.gameObject.SetActive(false);
			}
        }
		else
		{

				// Only logs the message. The trailers and the camera keep the values set in the
				// scene.
				Debug.Log ("Truck player is not active in heraricy");	
			
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
