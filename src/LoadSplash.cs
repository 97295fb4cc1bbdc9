using UnityEngine;
using System.Collections;

public class LoadSplash : MonoBehaviour {

	// Use this for initialization
	void Start () {		
		StartCoroutine ("LoadSplash1");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator LoadSplash1()
	{	

		yield return new WaitForSeconds(4);
		Application.LoadLevel("MainMenu");//Loading Main Menu Scene
	}

}
