/*
 * Keeps the music and sound switches in PlayerPrefs as the strings "True" or "False", and mirrors
 * them on toggle icons and on the attached AudioSource. Start plays the source and rewrites each
 * key, so that any value other than "False" becomes "True". Update re-reads both keys every frame
 * to set the icons and to play or pause music. The toggle methods flip and save a key, and Update
 * then applies the change to the audio.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	public GameObject SoundOn;
	public GameObject SoundOff;
	public GameObject MusicOn;
	public GameObject MusicOff;
	// Use this for initialization
	void Start () {
 
		// Starts at once. If music is off, Update pauses it on the first frame.
		GetComponent<AudioSource> ().Play ();

		// GetString returns "" for a missing key, so on first run this goes to the else branch and
		// stores "True".
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
		}
		else
		{
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
		}


		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
		}
		else
		{
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
		}


	}
	
	// Update is called once per frame
	void Update (){


		// In this class, SoundOn only drives the icons. No audio here depends on it.
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			SoundOn.gameObject.SetActive(true);
			SoundOff.gameObject.SetActive(false);	

		}

		else if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			SoundOn.gameObject.SetActive(false);
			SoundOff.gameObject.SetActive(true);	

		}

		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			MusicOn.gameObject.SetActive(true);
			MusicOff.gameObject.SetActive(false);	

			// The isPlaying check keeps Play from being called again on every frame while music is
			// on.
			if(!GetComponent<AudioSource>().isPlaying){
				GetComponent<AudioSource> ().Play ();	
			}



		}

		else if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			MusicOn.gameObject.SetActive(false);
			MusicOff.gameObject.SetActive(true);

			if(GetComponent<AudioSource>().isPlaying){
				GetComponent<AudioSource> ().Pause ();	
			}	
		}

	}

	// Sound On Off class

	public void SoundOnOff()
	{

		// Only the two exact strings are handled. Because Start rewrites the keys, no other value
		// is expected here.
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			SoundOn.gameObject.SetActive(false);
			SoundOff.gameObject.SetActive(true);
			
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();

		}

		else if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			SoundOn.gameObject.SetActive(true);
			SoundOff.gameObject.SetActive(false);
	
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
		}

	}
	public void MusicOnOff()
	{

		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			MusicOn.gameObject.SetActive(false);
			MusicOff.gameObject.SetActive(true);
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
		}
		
		else if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			MusicOn.gameObject.SetActive(true);
			MusicOff.gameObject.SetActive(false);
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
		}
		
	}

}
