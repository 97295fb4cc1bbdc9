/*
 * Runs one pickup-and-drop trip on a trigger marker. The player's first entry halts the truck,
 * swaps passengers and takes control away for six seconds, after which Update keeps moving the
 * marker to the next level's point. The second entry spawns the leaving passenger, shows the
 * level-complete panel through GameMaster, may show ads and unlocks the next level in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class Destination : MonoBehaviour {
	public Rigidbody  TruckSpeed;
	/// <summary>
	/// Counts player entries: 1 before any, 2 after pickup, 3 or more after drop-off.
	/// </summary>
	public int Triggered = 1;
	public GameObject Afx;
	public GameObject Master;
	public GameObject[] Levels;

	public GameObject PassengerOut;
	public GameObject PassengerIn;
	public bool levelcompad;
	// Use this for initialization
	void Start () {
		levelcompad = false;
		// Entry i holds the scene object named Level(i+1), so Level1 through Level10 must exist
		// for Update's moves.
		Levels = new GameObject[10];
		for (int i = 0; i < Levels.Length; i++)
		{
			Levels[i] = GameObject.Find("Level"+(i+1));
			
		}
		
		PassengerOut = Resources.Load("Female",typeof(GameObject)) as GameObject;
		PassengerIn = Resources.Load("Male",typeof(GameObject))as GameObject;

	}
	
	// Update is called once per frame
	void Update () {
		// Levels[n] is Level(n+1), so for level 3 the marker moves from Level3 to Level4 after
		// pickup; level 10 goes to Level2 instead.
		if (LockingManagement.LevelNumber == 1) 
		{
			if (Triggered == 2)
				this.transform.position = Levels[1].transform.position;
		}
		
		if (LockingManagement.LevelNumber == 2) 
		{
			if (Triggered == 2)
				this.transform.position = Levels[2].transform.position;
		}
		
		if (LockingManagement.LevelNumber == 3) 
		{
			if (Triggered == 2)
				this.transform.position = Levels[3].transform.position;
		}
		
		if (LockingManagement.LevelNumber == 4) 
		{
			if (Triggered == 2)
				this.transform.position = Levels[4].transform.position;
		}
		
		if (LockingManagement.LevelNumber == 5) 
		{
			if (Triggered == 2)
				this.transform.position = Levels[5].transform.position;
		}
		
		if (LockingManagement.LevelNumber == 6) 
		{
			if (Triggered == 2)
				this.transform.position = Levels[6].transform.position;
		}
		
		if (LockingManagement.LevelNumber == 7) 
		{
			if (Triggered == 2)
				this.transform.position = Levels[7].transform.position;
		}
		
		if (LockingManagement.LevelNumber == 8) 
		{
			if (Triggered == 2)
				this.transform.position = Levels[8].transform.position;
		}

		if (LockingManagement.LevelNumber == 9) 
		{
			if (Triggered == 2)
				this.transform.position = Levels[9].transform.position;
		}
		if (LockingManagement.LevelNumber == 10) 
		{
			if (Triggered == 2)
				this.transform.position = Levels[1].transform.position;
		}
	}
	
	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag =="Player")
		{
			// Zeroing velocity and raising drag to 1000 holds the player in place at the stop.
			coll.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			coll.GetComponent<Rigidbody> ().drag = 1000;
			Triggered ++;
			if(Triggered == 2)
			{
				// The boarding passenger spawns 6 units along world z from the marker.
				Vector3 Position = this.gameObject.transform.position + new Vector3 (0, 0, 6f);
				Instantiate(PassengerOut, this.transform.position, this.transform.rotation);
				Instantiate(PassengerIn, Position, Quaternion.identity);
				StartCoroutine("Waitfor");
			}
			else if(Triggered >= 3)
			{
				// Any entry after the second repeats the drop-off and completion sequence.
				Instantiate(PassengerOut, this.transform.position, this.transform.rotation);
				levelcompad = true;
				StartCoroutine("Complet");
			}
		}
	}

	/// <summary>
	/// Takes the car out of player control after 0.2 seconds and returns it 6 seconds later,
	/// through RCCCarChange on the MainCamera-tagged object.
	/// </summary>
	IEnumerator Waitfor() 
	{
		yield return new WaitForSeconds (0.2f);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarChange>().Deselect();
		yield return new WaitForSeconds (6.0f);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarChange>().Select();

	}
	IEnumerator Complet() 
	{
		yield return new WaitForSeconds (0.2f);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarChange>().Deselect();
		yield return new WaitForSeconds (3.0f);
		// Setting PanelName hands the screen change to GameMaster's Update.
		Master.GetComponent<GameMaster>().PanelName = "LevelCompletPanel";
		if (levelcompad == true)
		{

			// A missing removeads key reads as 0, so ads are shown until that key holds another
			// value.
			if (PlayerPrefs.GetInt ("removeads") == 0)
							{
			AdsManager.Instance.nativeaddsmall ();
			AdsManager.Instance.nativeaddLarge ();
			AdsManager.Instance.LevelCompleteee ();
		}
			levelcompad = false;
		}

		// Level n unlocks key "L" plus n+1; levels outside 1 to 10 unlock nothing.
		if (LockingManagement.LevelNumber == 1) 
		{
			PlayerPrefs.SetInt ("L2", 1);
			
		}
		
		if (LockingManagement.LevelNumber == 2) 
		{
			PlayerPrefs.SetInt ("L3", 1);
			
		}
		
		if (LockingManagement.LevelNumber == 3) 
		{
			PlayerPrefs.SetInt ("L4", 1);
		}
		
		if (LockingManagement.LevelNumber == 4) 
		{
			PlayerPrefs.SetInt ("L5", 1);
		}
		
		if (LockingManagement.LevelNumber == 5) 
		{
			PlayerPrefs.SetInt ("L6", 1);
		}
		
		if (LockingManagement.LevelNumber == 6) 
		{
			PlayerPrefs.SetInt ("L7", 1);
		}
		
		if (LockingManagement.LevelNumber == 7) 
		{
			PlayerPrefs.SetInt ("L8", 1);
		}
		
		if (LockingManagement.LevelNumber == 8) 
		{
			PlayerPrefs.SetInt ("L9", 1);
		}
		
		if (LockingManagement.LevelNumber == 9) 
		{
			PlayerPrefs.SetInt ("L10", 1);
		}
		if (LockingManagement.LevelNumber == 10) 
		{
			PlayerPrefs.SetInt ("L11", 1);
		}
	Debug.Log ("hit");

	}
}
