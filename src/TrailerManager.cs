using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu trailer picker: TrailerNo 1 to 4 maps to Trailer, Tanker, Semi and Logger. The static
/// TrailerSelected carries the pick into the gameplay scene.
/// </summary>
public class TrailerManager : MonoBehaviour {
	
	public GameObject Trailer;
	public GameObject Tanker;
	public GameObject Semi;
	public GameObject Logger;		
	public GameObject TrailerSettingPanel;
	public Text TrailerName;
	private int TrailerNo;
	public static string TrailerSelected;

	public GameObject LoadingSplash;
	
	// Use this for initialization
	void Start () {
		TrailerNo = 1; 
		
		
	}
	
	// Update is called once per frame
	void Update () {
				
		// This tests that the field is assigned, not that the panel is showing. So TrailerSelected
		// is rewritten every frame while this object is enabled.
		if (TrailerSettingPanel) {

			if (TrailerNo == 1) {
				Trailer.gameObject.SetActive (true);
				Tanker.gameObject.SetActive (false);
				Semi.gameObject.SetActive (false);
				Logger.gameObject.SetActive (false);
				
				TrailerName.text = "Trailer";
				TrailerSelected = "Trailer";
					
			} else if (TrailerNo == 2) {
				Trailer.gameObject.SetActive (false);
				Tanker.gameObject.SetActive (true);
				Semi.gameObject.SetActive (false);
				Logger.gameObject.SetActive (false);
				
				TrailerName.text = "Tanker";
				TrailerSelected = "Tanker";
					
			} else if (TrailerNo == 3) {
				Trailer.gameObject.SetActive (false);
				Tanker.gameObject.SetActive (false);
				Semi.gameObject.SetActive (true);
				Logger.gameObject.SetActive (false);
				
				TrailerName.text = "Semi";
				TrailerSelected = "Semi";
					
			} else if (TrailerNo == 4) {
				Trailer.gameObject.SetActive (false);
				Tanker.gameObject.SetActive (false);
				Semi.gameObject.SetActive (false);
				Logger.gameObject.SetActive (true);
				
				TrailerName.text = "Logger";
				TrailerSelected = "Logger";
					
			}
		}	
	}
	
	// Button Next for Trailer Selection
	public void Next(){
		// Clamped to 1..4 with no wrap-around, so Next at 4 and Prev at 1 do nothing.
		if (TrailerNo < 4) {
			TrailerNo++;
		}
	}
	
	//  Button Prev of Trailer Selection
	public void Prev(){
		if (TrailerNo > 1) {
			TrailerNo--;
		}
		
	}
	
	public void FreeDrive()
	{
		// 20 lies outside the 1 to 10 range the level buttons use. TrailerHandler treats
		// "FreeDrive" as no trailer with the short camera. Disabling this object stops Update from
		// overwriting the choice while the scene loads.
		LockingManagement.LevelNumber = 20;
		TrailerSelected = "FreeDrive";
		enabled = false;

		LoadingSplash.gameObject.SetActive (true);
		Application.LoadLevelAsync ("GamePlay");
	}
}
