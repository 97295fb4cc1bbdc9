/*
 * Shows each level's button or lock overlay from unlock flags saved in PlayerPrefs, and starts the
 * gameplay scene for a chosen level. Start looks up ten level buttons and nine lock overlays by
 * name and hides the loading splash. While the level selection panel is active, Update re-reads
 * the flags for levels 2 to 10 every frame and shows either the button or its lock. Each load
 * method may call the ad manager when the removeads value is 0, then stores its level in the
 * static LevelNumber, shows the splash and loads "GamePlay" asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LockingManagement : MonoBehaviour {
	/// <summary>
	/// Update checks activeSelf, so the flags are applied only when this object itself is switched
	/// on.
	/// </summary>
	public GameObject LevelSelection;
	/// <summary>
	/// Index i holds the object named "L" + (i + 1), so index 0 is level 1, which has no lock and
	/// is never touched by Update.
	/// </summary>
	public GameObject[] LevelsNo;
	/// <summary>
	/// Index r holds the lock for level r + 2, so a level's lock index is one less than its button
	/// index.
	/// </summary>
	public GameObject[] LevelLocked;
	/// <summary>
	/// Static, so the value set by a load method is still there after "GamePlay" replaces this
	/// scene.
	/// </summary>
	public static int LevelNumber;
	public GameObject LoadingSplash;
	// Use this for initialization
	void Start () {
	
		// Replaces any inspector assignment. GameObject.Find only returns active objects, so every
		// button and lock must be active when Start runs, or its slot stays null and Update fails
		// on it.
		LevelsNo = new GameObject[10];

		for (int i = 0; i < LevelsNo.Length; i++)
		{ 
			// For example, i = 0 finds "L1" and i = 9 finds "L10".
			LevelsNo[i] = GameObject.Find("L" + (i+1));
		}


		LevelLocked = new GameObject[9];

		for (int r = 0; r < LevelLocked.Length; r++)
		{ 
			// For example, r = 0 finds "Lock2" and r = 8 finds "Lock10".
			LevelLocked[r] = GameObject.Find("Lock" + (r + 2));
		}
	
		LoadingSplash = GameObject.Find ("LoadingSplash");
		
		// Find yields null when no active object has this name. The load methods use this field
		// without a check, so the splash must be found here.
		if (LoadingSplash) {
			LoadingSplash.gameObject.SetActive (false);
		}	
	}
	
	// Update is called once per frame
	void Update () {

		// Runs every frame, so a flag saved while the panel is open shows at once.
		if (LevelSelection.gameObject.activeSelf) {	

 			// GetInt returns 0 for a missing key, so a level whose flag was never saved stays
 			// locked. Only a stored 1 unlocks it.
 			if(PlayerPrefs.GetInt("L2") == 1)
			{	
				// Level 2 uses button index 1 and lock index 0. Each later block shifts both
				// indices by one.
				LevelsNo[1].gameObject.SetActive (true);
				LevelLocked[0].gameObject.SetActive (false);
			}
			else
			{	
				LevelsNo[1].gameObject.SetActive (false);
				LevelLocked[0].gameObject.SetActive (true);
			}

			if(PlayerPrefs.GetInt("L3") == 1)
			{
				LevelsNo[2].gameObject.SetActive (true);
				LevelLocked[1].gameObject.SetActive (false);
			}
			else
			{
				LevelsNo[2].gameObject.SetActive (false);
				LevelLocked[1].gameObject.SetActive (true);
			}

			if(PlayerPrefs.GetInt("L4") == 1)
			{			
				LevelsNo[3].gameObject.SetActive (true);
				LevelLocked[2].gameObject.SetActive (false);
			}
			else
			{
				LevelsNo[3].gameObject.SetActive (false);
				LevelLocked[2].gameObject.SetActive (true);
			}

			if(PlayerPrefs.GetInt("L5") == 1)
			{
				LevelsNo[4].gameObject.SetActive (true);
				LevelLocked[3].gameObject.SetActive (false);
			}
			else
			{
				LevelsNo[4].gameObject.SetActive (false);
				LevelLocked[3].gameObject.SetActive (true);
			}

			if(PlayerPrefs.GetInt("L6") == 1)
			{
				LevelsNo[5].gameObject.SetActive (true);
				LevelLocked[4].gameObject.SetActive (false);
			}
			else
			{
				LevelsNo[5].gameObject.SetActive (false);
				LevelLocked[4].gameObject.SetActive (true);
			}

			if(PlayerPrefs.GetInt("L7") == 1)
			{
				LevelsNo[6].gameObject.SetActive (true);
				LevelLocked[5].gameObject.SetActive (false);
			}
			else
			{
				LevelsNo[6].gameObject.SetActive (false);
				LevelLocked[5].gameObject.SetActive (true);
			}

			if(PlayerPrefs.GetInt("L8") == 1)
			{
				LevelsNo[7].gameObject.SetActive (true);
				LevelLocked[6].gameObject.SetActive (false);
			}
			else
			{
				LevelsNo[7].gameObject.SetActive (false);
				LevelLocked[6].gameObject.SetActive (true);
			}

			if(PlayerPrefs.GetInt("L9") == 1)
			{
				LevelsNo[8].gameObject.SetActive (true);
				LevelLocked[7].gameObject.SetActive (false);
			}
			else
			{
				LevelsNo[8].gameObject.SetActive (false);
				LevelLocked[7].gameObject.SetActive (true);
			}

			// The last pair: "L10" maps to button index 9 and lock index 8.
			if(PlayerPrefs.GetInt("L10") == 1)
			{	
				LevelsNo[9].gameObject.SetActive (true);
				LevelLocked[8].gameObject.SetActive (false);
			}
			else
			{
				LevelsNo[9].gameObject.SetActive (false);
				LevelLocked[8].gameObject.SetActive (true);
			}

		}
	}
	/// <summary>
	/// The ad calls run only when removeads is 0, which includes a key that was never saved.
	/// </summary>
	public void LoadLevelOne(){
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		AdsManager.Instance.nativeaddsmall ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowInterstitial ();
		}	
		// Set before the load starts, so the gameplay scene reads this level.
		LevelNumber = 1;
		// Shown before the async load, so it stays visible while this scene waits to be replaced.
		LoadingSplash.gameObject.SetActive (true);
		Application.LoadLevelAsync ("GamePlay");
	}
	public void LoadLevelTwo(){
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		AdsManager.Instance.nativeaddsmall ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowInterstitial ();
		}	
		LevelNumber = 2;
		LoadingSplash.gameObject.SetActive (true);
		Application.LoadLevelAsync ("GamePlay");
	}
	public void LoadLevelThree(){
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		AdsManager.Instance.nativeaddsmall ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowInterstitial ();
		}
		LevelNumber = 3;
		LoadingSplash.gameObject.SetActive (true);
		Application.LoadLevelAsync ("GamePlay");
	}
	public void LoadLevelFour()
	{	
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		AdsManager.Instance.nativeaddsmall ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowInterstitial ();
		}
		LevelNumber = 4;
		LoadingSplash.gameObject.SetActive (true);
		Application.LoadLevelAsync ("GamePlay");
	}
	public void LoadLevelFive()
	{
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		AdsManager.Instance.nativeaddsmall ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowInterstitial ();
		}
		LevelNumber = 5;
		LoadingSplash.gameObject.SetActive (true);
		Application.LoadLevelAsync ("GamePlay");
	}
	public void LoadLevelSix()
	{
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		AdsManager.Instance.nativeaddsmall ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowInterstitial ();
		}
		LevelNumber = 6;
		LoadingSplash.gameObject.SetActive (true);
		Application.LoadLevelAsync ("GamePlay");
	}
	public void LoadLevelSeven()
	{
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		AdsManager.Instance.nativeaddsmall ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowInterstitial ();
		}
		LevelNumber = 7;
		LoadingSplash.gameObject.SetActive (true);
		Application.LoadLevelAsync ("GamePlay");
	}
	public void LoadLevelEight()
	{
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		AdsManager.Instance.nativeaddsmall ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowInterstitial ();
		}
		LevelNumber = 8;
		LoadingSplash.gameObject.SetActive (true);
		Application.LoadLevelAsync ("GamePlay");
	}
	public void LoadLevelNine()
	{
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		AdsManager.Instance.nativeaddsmall ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowInterstitial ();
		}
		LevelNumber = 9;
		LoadingSplash.gameObject.SetActive (true);
		Application.LoadLevelAsync ("GamePlay");
	}
	/// <summary>
	/// Uses the same sequence as the other load methods. The ten methods differ only in the number
	/// stored.
	/// </summary>
	public void LoadLevelTen()
	{
		if (PlayerPrefs.GetInt ("removeads") == 0) {
		AdsManager.Instance.nativeaddsmall ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.ShowInterstitial ();
		}
		LevelNumber = 10;
		LoadingSplash.gameObject.SetActive (true);
		Application.LoadLevelAsync ("GamePlay");
	}

}
