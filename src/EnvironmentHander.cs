/*
 * Applies the sky and sun look chosen in MenuMaster.EnvironmentNo every frame: 1 gives the
 * CleanSky skybox at exposure 1.44 and light 1.2, 2 and 3 give darker skies at 0.44 and 0.4, and
 * any other value changes nothing.
 */
using UnityEngine;

public class EnvironmentHander : MonoBehaviour {

	public Material CleanSky;
	public Material StaryNight;
	public Material Dusk;
	public Light Sunlight;
	public Material TruckBody;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (MenuMaster.EnvironmentNo == 1)
		{
			RenderSettings.skybox = CleanSky;
			RenderSettings.skybox.SetFloat("_Exposure",1.44f);
			Sunlight.intensity = 1.2f;
		}
		
		if (MenuMaster.EnvironmentNo == 2)
		{
			RenderSettings.skybox = StaryNight;
			RenderSettings.skybox.SetFloat("_Exposure", 0.44f);
			Sunlight.intensity = 0.4f;
		}
		
		if (MenuMaster.EnvironmentNo == 3)
		{
			RenderSettings.skybox = Dusk;
			RenderSettings.skybox.SetFloat("_Exposure", 0.44f);
			Sunlight.intensity = 0.4f;
		}
	}
}
