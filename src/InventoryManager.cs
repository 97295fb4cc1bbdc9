/*
 * Buttons pick one of four colours into TruckColor and the static VehicleColor; while TruckSetting
 * is active, Update writes the pick onto the Truck_Body material every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class InventoryManager : MonoBehaviour {

	public Material Truck_Body;
	public GameObject TruckSetting;

	
	private string TruckColor;
	/// <summary>
	/// Static, so the chosen name stays readable after this object is gone.
	/// </summary>
	public static string VehicleColor;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (TruckSetting.gameObject.activeSelf == true)
		{
			
			
			// Before any button is pressed TruckColor is null, which matches no case and leaves
			// the material unchanged.
			switch(TruckColor)
			{
			case "Red":
				Truck_Body.color = Color.red;
				break;
			case "Green":
				Truck_Body.color = Color.green;
				break;
			case "Blue":
				Truck_Body.color = Color.blue;
				break;
			case "Yellow":
				Truck_Body.color = Color.yellow;
				break;
				
	
			}
			
		}
	}
	
	public void RedTruckActive()
	{
		TruckColor = "Red";
		VehicleColor = "Red";
	}
	
	public void GreenTruckActive()
	{
		TruckColor = "Green";
		VehicleColor = "Green";
	}
	
	public void BlueTruckActive()
	{
		TruckColor = "Blue";
		VehicleColor = "Blue";
	}
	
	public void YellowTruckActive()
	{
		TruckColor = "Yellow";
		VehicleColor = "Yellow";
	}

}
