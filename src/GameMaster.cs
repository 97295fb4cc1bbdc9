/*
 * Drives one level's screens from the PanelName string. Start picks the time limit, places the
 * destination marker at Level(n) and plays this object's audio; Update then shows the one panel
 * PanelName names, sets the time scale and, during play, counts the timer down, forcing
 * GameOverPanel when it reaches zero. Button handlers and other scripts change state by writing
 * PanelName, and the togle flag keeps pause and failure ads to one call per visit.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameMaster : MonoBehaviour 
{

	public GameObject MissionDescripionPanel, GamePlayPanel, PausePanel, GameOverPanel, LevelCompletPanel;
	/// <summary>
	/// Read every frame by Update; values matching no case leave the panels as they were.
	/// </summary>
	public string PanelName; 
	public int LevelNo;
    public GameObject PlayerTruck;
	public Text MissionText;
	public RCCCarControllerV2 CarController;
	public GameObject MapCamera;
	public GameObject Setting;
	public GameObject DestinationP;
	/// <summary>
	/// Filled in Start from scene objects named Level1 to Level10, entry i holding Level(i+1).
	/// </summary>
	public GameObject []Levels;
	public Text TimerTex;
	public float TimeLeft;


	/// <summary>
	/// True while the next pause or game-over may fire ad calls; cleared after they fire and set
	/// again by Resume.
	/// </summary>
	public bool togle;
	// Use this for initialization


	void Start () 
	{
		togle = true;
		Levels = new GameObject[10];
		for (int i = 0; i < Levels.Length; i++)
		{
			Levels[i] = GameObject.Find("Level"+(i+1));
			
		}
		
		// Level n puts the marker on Levels[n-1], for example level 4 uses Level4 with 100
		// seconds; level 20 hides the marker, and other values keep the inspector's PanelName and
		// TimeLeft.
		if (LockingManagement.LevelNumber == 1)
		{
			TimeLeft = 120;
			PanelName = "GamePlayPanel";

			DestinationP.transform.position = Levels[0].transform.position;
		}

		else if (LockingManagement.LevelNumber == 2)
		{
			TimeLeft = 110;
			PanelName = "GamePlayPanel";
			DestinationP.transform.position = Levels[1].transform.position;
		}
		
		else if (LockingManagement.LevelNumber == 3)
		{
			TimeLeft = 110;
			PanelName = "GamePlayPanel";
			DestinationP.transform.position = Levels[2].transform.position;
		}
		
		else if (LockingManagement.LevelNumber == 4)
		{
			TimeLeft = 100;
			PanelName = "GamePlayPanel";
			DestinationP.transform.position = Levels[3].transform.position;
		}

		else if (LockingManagement.LevelNumber == 5)
		{
			TimeLeft = 120;
			PanelName = "GamePlayPanel";
			DestinationP.transform.position = Levels[4].transform.position;
		}
		
		else if (LockingManagement.LevelNumber == 6)
		{
			TimeLeft = 110;
			PanelName = "GamePlayPanel";
			DestinationP.transform.position = Levels[5].transform.position;
		}
		
		else if (LockingManagement.LevelNumber == 7)
		{
			TimeLeft = 110;
			PanelName = "GamePlayPanel";
			DestinationP.transform.position = Levels[6].transform.position;
		}
		
		else if (LockingManagement.LevelNumber == 8)
		{
			TimeLeft = 100;
			PanelName = "GamePlayPanel";
			DestinationP.transform.position = Levels[7].transform.position;
		}

		else if (LockingManagement.LevelNumber == 9)
		{
			TimeLeft = 110;
			PanelName = "GamePlayPanel";
			DestinationP.transform.position = Levels[8].transform.position;
		}
		else if (LockingManagement.LevelNumber == 10)
		{
			TimeLeft = 100;
			PanelName = "GamePlayPanel";
			DestinationP.transform.position = Levels[9].transform.position;
		}

		else if (LockingManagement.LevelNumber == 20)
		{
			TimeLeft = 110;
			PanelName = "GamePlayPanel";
			DestinationP.gameObject.SetActive(false);
		}


		GetComponent<AudioSource>().Play(); 
		
		// GetInt yields 0 for a missing key, so these ad calls run unless removeads holds another
		// value.
		if (PlayerPrefs.GetInt ("removeads") == 0) {
						AdsManager.Instance.NativeaSmalldestroy ();
						AdsManager.Instance.Nativealargedestroy ();
				}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Checked before the switch, so a timer that crosses zero during play switches to
		// GameOverPanel on the next frame.
		if(TimeLeft <= 0)
		{

			PanelName = "GameOverPanel";
	
		}

		switch(PanelName)
		{
			
			case "MissionDescripionPanel":
				MissionDescripionPanel.gameObject.SetActive(true);
				GamePlayPanel.gameObject.SetActive(false);
				PausePanel.gameObject.SetActive(false);
				GameOverPanel.gameObject.SetActive(false);
				LevelCompletPanel.gameObject.SetActive(false);
				Time.timeScale = 1;
                MapCamera.gameObject.SetActive(false);
				break;
				
			case "GamePlayPanel":
				MissionDescripionPanel.gameObject.SetActive(false);
				GamePlayPanel.gameObject.SetActive(true);
				PausePanel.gameObject.SetActive(false);
				GameOverPanel.gameObject.SetActive(false);
				LevelCompletPanel.gameObject.SetActive(false);
				// Leaves the 0.2 scale set by SettingClicked while the settings object is open;
				// since deltaTime is scaled, the countdown then runs at a fifth of real speed.
				if (!Setting.activeSelf)
					Time.timeScale = 1;


			TimeLeft -= Time.deltaTime;
			// Example: TimeLeft 75.6 gives minute 1 and seconds 15, shown as 01:15.
			float minute = Mathf.Floor(TimeLeft/60);


			float seconds = Mathf.Floor(TimeLeft%60);

			
			TimerTex.text = string.Format("{0:00}:{1:00}", minute, seconds);
				
				break;
				
			case "PausePanel":
				MissionDescripionPanel.gameObject.SetActive(false);
				GamePlayPanel.gameObject.SetActive(false);
				PausePanel.gameObject.SetActive(true);
				GameOverPanel.gameObject.SetActive(false);
				LevelCompletPanel.gameObject.SetActive(false);
				// A time scale of 0.2 rather than 0 keeps the scene moving slowly behind the pause
				// and game-over panels.
				Time.timeScale = 0.2f;
                MapCamera.gameObject.SetActive(false);
			Setting.SetActive(false);


			// Without the flag these ad calls would repeat on every frame the panel is shown.
			if (togle == true)
				{
					if (PlayerPrefs.GetInt ("removeads") == 0) {
						AdsManager.Instance.nativeaddsmall ();
						AdsManager.Instance.nativeaddLarge ();
						AdsManager.Instance.LevelPauseddd ();
					}
					togle = false;
				}
				break;
			
			case "GameOverPanel":
				MissionDescripionPanel.gameObject.SetActive(false);
				GamePlayPanel.gameObject.SetActive(false);
				PausePanel.gameObject.SetActive(false);
				GameOverPanel.gameObject.SetActive(true);
				LevelCompletPanel.gameObject.SetActive(false);
				Time.timeScale = 0.2f;
                MapCamera.gameObject.SetActive(false);
            
			if (togle == true)
			{
				if (PlayerPrefs.GetInt ("removeads") == 0) {
					AdsManager.Instance.nativeaddsmall ();
					AdsManager.Instance.nativeaddLarge ();
					AdsManager.Instance.LevelFailleddd ();
				}
				togle = false;
			}
				break;
				
			case "LevelCompletPanel":
				MissionDescripionPanel.gameObject.SetActive(false);
				GamePlayPanel.gameObject.SetActive(false);
				PausePanel.gameObject.SetActive(false);
				GameOverPanel.gameObject.SetActive(false);
				LevelCompletPanel.gameObject.SetActive(true);
				Time.timeScale = 1;
                MapCamera.gameObject.SetActive(false);

				break;

		// Shows the same panels as LevelCompletPanel.
		case "Waiting":
			MissionDescripionPanel.gameObject.SetActive(false);
			GamePlayPanel.gameObject.SetActive(false);
			PausePanel.gameObject.SetActive(false);
			GameOverPanel.gameObject.SetActive(false);
			LevelCompletPanel.gameObject.SetActive(true);
			Time.timeScale = 1;
			MapCamera.gameObject.SetActive(false);
			
			break;
		}
	}
	
	public void ClickHereToContinue()
	{
        	MapCamera.gameObject.SetActive(true);
		PanelName = "GamePlayPanel";
        	Time.timeScale = 1;
	}

	/// <summary>
	/// Shows the mission description with the map camera on and time at normal speed.
	/// </summary>
	public void D()
	{
		MapCamera.gameObject.SetActive(true);
		PanelName = "MissionDescripionPanel";
		Time.timeScale = 1;
	}
	
	public void PausedHere()
	{
		PanelName = "PausePanel";
	}
	
	/// <summary>
	/// Ignored while the pause or game-over panel is up; otherwise opens settings and slows time to
	/// 0.2.
	/// </summary>
	public void SettingClicked()
	{
		if (PausePanel.gameObject.activeSelf == true || GameOverPanel.gameObject.activeSelf == true)
		{
		}
			
		else
		{
			 Setting.SetActive(true);
			Time.timeScale = 0.2f;
		}
		
		
	}
	
	public void SettingBackClicked()
	{
		Setting.SetActive(false);
		Time.timeScale = 1f;
	}
	
	/// <summary>
	/// Re-arms the ad flag and turns the map camera on in every case, but returns to play only from
	/// the pause panel.
	/// </summary>
	public void Resume()
	{
		if (PlayerPrefs.GetInt ("removeads") == 0)
		{
			AdsManager.Instance.NativeaSmalldestroy();
			AdsManager.Instance.Nativealargedestroy();
			
		}


		togle = true;
        MapCamera.gameObject.SetActive(true);
		if(PausePanel.gameObject.activeSelf == true)
		{
			PanelName = "GamePlayPanel";
		}

		else {return;} 
	}
	
	public void Restart()
	{
		if (PlayerPrefs.GetInt ("removeads") == 0)
		{
			AdsManager.Instance.NativeaSmalldestroy();
			AdsManager.Instance.Nativealargedestroy();
			
		}
		// Reloads the current scene, which runs Start again and resets the timer and flags.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void MenuBack()
	{
        Application.LoadLevelAsync("MainMenu");
	}
	
	/// <summary>
	/// Opens an external store page.
	/// </summary>
	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valmevan.city.auto.tuktuk.rickshaw.simulator.driving");
	}
	public void GameAssaultCommando()
	{
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.valmevan.assault.commando.strike.shooting.killer");
    }
}
