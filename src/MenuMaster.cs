using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps one panel visible at a time: buttons only set PanelName, and Update applies it every
/// frame.
/// </summary>
public class MenuMaster : MonoBehaviour {

	public GameObject MainMenuPanel;
	public GameObject EnvironmentPanel;
	public GameObject TruckSetting;
	public GameObject TrailerSetting;
	public GameObject SettingPanel;
	public GameObject LevelSelectionPanle;
	public GameObject EscapePanel;	
	/// <summary>
	/// Must match a case label exactly, or Update leaves the panels as they are. The level panel's
	/// label is spelled "LevelSeletion".
	/// </summary>
	private string  PanelName;

	/// <summary>
	/// Static so the choice outlives the scene load. 1 is day, 2 night, 3 dusk, and it stays 0
	/// until one is picked.
	/// </summary>
	public static int EnvironmentNo;

	/// <summary>
	/// The escape-panel ads run only while this is true, and it is cleared right after, so they run
	/// once each time it is set.
	/// </summary>
	public bool EscapePanelad;

	// Use this for initialization
	void Start ()
	{
		EscapePanelad = false;

		PanelName = "MainMenuPanel";
		// A missing "removeads" key reads as 0, so the menu ads show by default.
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		AdsManager.Instance.nativeaddsmall ();
		AdsManager.Instance.nativeaddLarge ();
		}
	}

	// Update is called once per frame
	void Update ()

	{
	// GetKey is true on every frame the key is held, so this repeats for as long as Escape is
	// down.
	if (Input.GetKey(KeyCode.Escape))
	{
	   PanelName = "EscapePanel";
	   EscapePanelad = true;
		  

				// Opening the escape panel also stores music as "False" in PlayerPrefs, which
				// MusicManager reads every frame.
				if (PlayerPrefs.GetString ("MusicOn") == "True") {
					PlayerPrefs.SetString ("MusicOn", "False");
				}
				
	}







		// PanelName is MainMenuPanel then open Main Menu Panel else turn its off
		switch (PanelName)
		{
		case "MainMenuPanel":{      // When Main Menu Panel is Opend all the other panel is Closed
			MainMenuPanel.gameObject.SetActive (true);
			EnvironmentPanel.gameObject.SetActive(false);
			TruckSetting.gameObject.SetActive(false);
			TrailerSetting.gameObject.SetActive(false);
			SettingPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (false);
			EscapePanel.gameObject.SetActive (false);
		}break;

		case "EnvironmentPanel":{  // When Environmen Panel is Opend all the other panel is Closed
			MainMenuPanel.gameObject.SetActive (false);
			EnvironmentPanel.gameObject.SetActive(true);
			TruckSetting.gameObject.SetActive(false);
			TrailerSetting.gameObject.SetActive(false);
			SettingPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (false);
			EscapePanel.gameObject.SetActive (false);
		}break;

		case "TruckSetting":{      // When Truck Setting Panel is Opend all the other panel is Closed
			MainMenuPanel.gameObject.SetActive (false);
			EnvironmentPanel.gameObject.SetActive(false);
			TruckSetting.gameObject.SetActive(true);
			TrailerSetting.gameObject.SetActive(false);
			SettingPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (false);
			EscapePanel.gameObject.SetActive (false);
		}break;

		case "TrailerSetting":{    // When Trailer Setting PAnel is Opend all the other panel is Closed
			MainMenuPanel.gameObject.SetActive (false);
			EnvironmentPanel.gameObject.SetActive(false);
			TruckSetting.gameObject.SetActive(false);
			TrailerSetting.gameObject.SetActive(true);
			SettingPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (false);
			EscapePanel.gameObject.SetActive (false);
		}break;

		case "SettingPanel":{      // When Setting Panel is Opend all the other panel is Closed
			MainMenuPanel.gameObject.SetActive (false);
			EnvironmentPanel.gameObject.SetActive(false);
			TruckSetting.gameObject.SetActive(false);
			TrailerSetting.gameObject.SetActive(false);
			SettingPanel.gameObject.SetActive (true);
			LevelSelectionPanle.gameObject.SetActive (false);
			EscapePanel.gameObject.SetActive (false);
		}break;
	
		case "LevelSeletion":{     // When Level Seletion Panel is Opend all the other panel is Closed
			MainMenuPanel.gameObject.SetActive (false);
			EnvironmentPanel.gameObject.SetActive(false);
			TruckSetting.gameObject.SetActive(false);
			TrailerSetting.gameObject.SetActive(false);
			SettingPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (true);
			EscapePanel.gameObject.SetActive (false);
				
		}break;

		case "EscapePanel":{       // When Escape Panel is Opend all the other panel is Closed
			// Checked every frame while the escape panel is open. Clearing the flag below keeps
			// the ads from firing again on the next frame.
			if(EscapePanelad == true){

					if (PlayerPrefs.GetInt ("removeads") == 0) {
					AdsManager.Instance.nativeaddsmall ();
					AdsManager.Instance.nativeaddLarge ();
					AdsManager.Instance.LevelQuittt ();

				
			}
					EscapePanelad = false;
			}
			MainMenuPanel.gameObject.SetActive (false);
			EnvironmentPanel.gameObject.SetActive(false);
			TruckSetting.gameObject.SetActive(false);
			TrailerSetting.gameObject.SetActive(false);
			SettingPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (false);
			EscapePanel.gameObject.SetActive (true);
		}break;

		}

	}

	public void GotoEnvironmentPanel(){  // Goto Environment Panel
		PanelName = "EnvironmentPanel";
	}

	public void DayView(){         // Select Mode Of Game Day View
		Debug.Log ("its day time");
		EnvironmentNo = 1;
	}
	public void NightView(){       // Select Mode Of Game Night View
		Debug.Log ("its night");
		EnvironmentNo = 2;
	}
	public void DuskView(){        // Select Mode Of Game Dusk View
		Debug.Log ("its dusk");
		EnvironmentNo = 3;
	}
	public void GotoTruckSelection(){ // Goto Truck Panel
		PanelName = "TruckSetting";	
	}

	public void GotoTrailerSelection(){// Goto Trailer Panel
		PanelName = "TrailerSetting";	
	}

	public void GotoLevelSelection(){ // Goto Level Selection Panel
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		AdsManager.Instance.nativeaddsmall ();
		AdsManager.Instance.nativeaddLarge ();
		}
							PanelName = "LevelSeletion";	
	}

	public void SettingButtonClicked(){// Goto Setting Panel
		PanelName = "SettingPanel";	
	}

	public void MainMenu(){            // Goto Main Menu Panel
		PanelName = "MainMenuPanel";	
	}

	/// <summary>
	/// Acts on whichever panel is active at the time of the press. The main menu and escape panel
	/// have no branch, so Back does nothing there.
	/// </summary>
	public void BackButtonClicked(){   // Back Button Work

		// When Backbutton is Pressed it will go back to Close table of screen when pressed from one panel to another

		if (EnvironmentPanel.activeSelf) {
			PanelName = "MainMenuPanel";
		}
		else if (TruckSetting.gameObject.activeSelf) {
			PanelName = "EnvironmentPanel";
		}
		else if (TrailerSetting.gameObject.activeSelf) {
			PanelName = "MainMenuPanel";
		}
		else if (LevelSelectionPanle.gameObject.activeSelf) {
			// Leaving level selection also triggers the back-press ad, unless ads were removed.
			if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.nativeaddsmall ();
			AdsManager.Instance.nativeaddLarge ();
				AdsManager.Instance.BackPressads();
				
			}

			PanelName = "MainMenuPanel";
		}

		if (SettingPanel.gameObject.activeSelf) {
			PanelName = "MainMenuPanel";
		}


	}

	// Yes Button Clicked for Quit
	public void YesButtonClicked(){
		// Application.Quit has no effect in the editor, only in a built player.
		Application.Quit ();       // Close Game 
	}

	// NO Button Clicked for Quit
	public void NoButtonClicked(){// if EscapePanel is active then the control is transfer to main menu panel
		// Guards against a stray No press while the escape panel is closed.
		if (EscapePanel.gameObject.activeSelf) {
			PanelName = "MainMenuPanel";
		}

	}

	// More Games Clicked for Other Game
	public void MoreGamesButtonClicked(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");  // Open link to more games
	}

	// Rate US
	public void RateUsButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.city.auto.tuktuk.rickshaw.simulator.driving");

	}
	// Lion Real Life Simulator
	public void RealLionHunter()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.lion.real.shooting.hunting.action.attack3d");
	}
	// SWAT Commando Frontline Shooter
	public void SWATCommando()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.SWAT.frontline.shooter.battlefield");
	}
	// Deer Safari Jungle Hunter
	public void DeerSafari()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.deer.hunting.arena2015.sniper.shooting3d");
	}

	public void privacy()
	{
		Application.OpenURL ("http://studio.example/privacy.html");
	}


	// Close Button
	public void QuitButton(){

		// Quit only works from the main menu; on any other panel the button does nothing.
		if (MainMenuPanel.activeSelf) {
			if (PlayerPrefs.GetInt ("removeads") == 0) {
				AdsManager.Instance.nativeaddsmall ();
				AdsManager.Instance.nativeaddLarge ();
				AdsManager.Instance.LevelQuittt ();

			}
			PanelName = "EscapePanel";	
		}
	}
}
