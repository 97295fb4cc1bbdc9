// The game's scenes and prefabs, built in code with their objects wired as the Inspector would wire them.
// Art is left out: objects carry no meshes or textures, and nothing renders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class Host {
	// Assets: one instance each, shared by every scene that uses it.
	readonly Material truckBody = new Material { name = "TruckBody" };
	readonly Material cleanSky = new Material { name = "CleanSky" };
	readonly Material staryNight = new Material { name = "StaryNight" };
	readonly Material dusk = new Material { name = "Dusk" };

	/// <summary>
	/// Each new GameObject joins Engine.objects in its constructor, so it belongs to the current
	/// scene at once. The coordinates are world ones and are not offset by the parent: Node1 lands
	/// at (-50, 0, 20) although its parent AiPath2 sits at (-50, 0, 0).
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		// A parent adds the object to that transform's children, so it goes inactive in hierarchy
		// with the parent and is reached by the parent's GetComponentsInChildren; null leaves it
		// at the root.
		go.transform.parent = parent?.transform;
		return go;
	}

	// Female gets out of the truck, Male walks to it: Resources.Load finds them by name.
	static void Prefabs () {
		GameObject female = Make("Female");
		female.AddComponent<passengerout>();
		GameObject male = Make("Male");
		male.tag = "human";
		male.AddComponent<passengerIn>();
		male.AddComponent<Animator>();
		male.AddComponent<Collider>();
		foreach (GameObject prefab in new[] { female, male }) {
			// Once out of Engine.objects, the prefabs get no Start or Update, take no part in
			// overlaps or GameObject.Find, and survive each scene load, which removes only what
			// Engine.objects holds.
			Engine.objects.Remove(prefab);
			Resources.prefabs[prefab.name] = prefab;
		}
	}

	void Splash () {
		Make("LoadSplash").AddComponent<LoadSplash>();
	}

	void MainMenu () {
		var menu = Make("MenuMaster").AddComponent<MenuMaster>();
		menu.MainMenuPanel = Make("MainMenuPanel");
		menu.EnvironmentPanel = Make("EnvironmentPanel");
		menu.TruckSetting = Make("TruckSetting");
		menu.TrailerSetting = Make("TrailerSetting");
		menu.SettingPanel = Make("SettingPanel");
		menu.LevelSelectionPanle = Make("LevelSelection");
		menu.EscapePanel = Make("EscapePanel");

		// The buttons, locks and loading splash start active, so that LockingManagement finds them.
		Make("LockingManagement").AddComponent<LockingManagement>().LevelSelection = menu.LevelSelectionPanle;
		// This gives L1 to L10 and Lock2 to Lock10, so level 1 has no lock. As children of the
		// level panel they drop out of GameObject.Find while that panel is inactive.
		for (int i = 1; i <= 10; i++) {
			Make("L" + i, menu.LevelSelectionPanle);
			if (i > 1)
				Make("Lock" + i, menu.LevelSelectionPanle);
		}
		GameObject loading = Make("LoadingSplash");

		// These trailer objects belong to the menu scene. GamePlay builds its own objects of the
		// same names under the truck, after the load has removed these.
		var trailers = Make("TrailerManager").AddComponent<TrailerManager>();
		trailers.Trailer = Make("Trailer");
		trailers.Tanker = Make("Tanker");
		trailers.Semi = Make("Semi");
		trailers.Logger = Make("Logger");
		trailers.TrailerSettingPanel = menu.TrailerSetting;
		trailers.TrailerName = Make("TrailerName", menu.TrailerSetting).AddComponent<Text>();
		trailers.LoadingSplash = loading;

		var inventory = Make("InventoryManager").AddComponent<InventoryManager>();
		inventory.Truck_Body = truckBody;
		inventory.TruckSetting = menu.TruckSetting;

		GameObject music = Make("MusicManager");
		music.AddComponent<AudioSource>();
		var musicManager = music.AddComponent<MusicManager>();
		musicManager.SoundOn = Make("SoundOn", menu.SettingPanel);
		musicManager.SoundOff = Make("SoundOff", menu.SettingPanel);
		musicManager.MusicOn = Make("MusicOn", menu.SettingPanel);
		musicManager.MusicOff = Make("MusicOff", menu.SettingPanel);

		GameObject truck = Make("MenuTruck");
		truck.AddComponent<TruckRotate>();
		// At (0, 5, -15) the camera starts 15 units behind and 5 above the menu truck at the
		// origin.
		GameObject camera = Make("MenuCamera", null, 0, 5, -15);
		var orbit = camera.AddComponent<CameraRotateAround>();
		orbit.PlayerTruck = truck;
		orbit.Speed = 10;
		camera.AddComponent<CamRotMenu>();
	}

	void GamePlay () {
		// Level1 to Level10 stand 100 apart along x at z 200; Level3, for example, is at (300, 0,
		// 200).
		for (int i = 1; i <= 10; i++)
			Make("Level" + i, null, 100 * i, 0, 200);

		GameObject truck = Make("PlayerTruck");
		// The tag lets RCCCarChange find this truck through FindGameObjectWithTag, which returns
		// only an active object.
		truck.tag = "Player";
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<Collider>().size = new Vector3(3, 3, 8);
		var controller = truck.AddComponent<RCCCarControllerV2>();
		GameObject camera = Make("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<RCCCarChange>();

		// The 6 x 4 x 6 box around (0, 0, 100) meets the truck's 3 x 3 x 8 box once the truck's
		// centre comes within 4.5 on x, 3.5 on y and 7 on z of it, for example at z 93.1 with x
		// and y at 0. In the frame that overlap begins, both objects get OnTriggerEnter.
		GameObject destination = Make("Destination", null, 0, 0, 100);
		destination.AddComponent<Collider>().size = new Vector3(6, 4, 6);
		var drop = destination.AddComponent<Destination>();
		drop.TruckSpeed = truck.GetComponent<Rigidbody>();

		var handler = Make("TrailerHandler").AddComponent<TrailerHandler>();
		handler.TruckPlayer = truck;
		handler.Trailer = Make("Trailer", truck);
		handler.Tanker = Make("Tanker", truck);
		handler.Semi = Make("Semi", truck);
		handler.Logger = Make("Logger", truck);
		handler.RCCCamra = camera.AddComponent<RCCCarCamera>();
		handler.DestinationG = destination;

		GameObject master = Make("GameMaster");
		master.AddComponent<AudioSource>();
		var game = master.AddComponent<GameMaster>();
		drop.Master = master;
		game.MissionDescripionPanel = Make("MissionDescripionPanel");
		game.GamePlayPanel = Make("GamePlayPanel");
		game.PausePanel = Make("PausePanel");
		game.GameOverPanel = Make("GameOverPanel");
		game.LevelCompletPanel = Make("LevelCompletPanel");
		game.Setting = Make("Setting");
		game.Setting.SetActive(false);
		game.MissionText = Make("MissionText", game.MissionDescripionPanel).AddComponent<Text>();
		game.TimerTex = Make("TimerText", game.GamePlayPanel).AddComponent<Text>();
		game.PlayerTruck = truck;
		game.CarController = controller;
		game.DestinationP = destination;
		game.MapCamera = Make("MapCamera", null, 0, 100, 0);
		game.MapCamera.AddComponent<MapCamMove>().player = truck.transform;

		var environment = Make("EnvironmentHander").AddComponent<EnvironmentHander>();
		environment.CleanSky = cleanSky;
		environment.StaryNight = staryNight;
		environment.Dusk = dusk;
		environment.Sunlight = Make("Sun").AddComponent<Light>();
		environment.TruckBody = truckBody;
		Make("InputControlManager").AddComponent<InputControlManager>();

		// One AI car on a path of three nodes, heading north towards the first; a break zone lies on the way.
		GameObject path = Make("AiPath2", null, -50, 0, 0);
		path.AddComponent<AiPath2>().lineColor = Color.red;
		// Nodes join AiPath2's children in the order they are made, so Node1, Node2, Node3 is
		// their order under the path.
		Make("Node1", path, -50, 0, 20);
		Make("Node2", path, -50, 0, 60);
		Make("Node3", path, -80, 0, 60);
		GameObject car = Make("AiCar", null, -50, 0, -10);
		car.tag = "AiCars";
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>().size = new Vector3(2, 2, 4);
		var ai = car.AddComponent<PlayerCarAi>();
		ai.PathToFollow = path.transform;
		for (int i = 0; i < 4; i++) {
			// Index i picks x -51 for even i and -49 for odd, and z -9 for i below 2 and -11
			// otherwise. That gives Wheel1 (-51, 0, -9), Wheel2 (-49, 0, -9), Wheel3 (-51, 0, -11)
			// and Wheel4 (-49, 0, -11). Both arrays must already hold at least four entries.
			ai.WheelColliders[i] = Make("Wheel" + (i + 1), car, i % 2 == 0 ? -51 : -49, 0, i < 2 ? -9 : -11).AddComponent<WheelCollider>();
			ai.WheelColliders[i].radius = 0.4f;
			ai.tireMesh[i] = Make("Tire" + (i + 1), car).transform;
		}
		ai.leftRay = Make("LeftRay", car, -51, 0, -8);
		// Rotate on the identity turns the ray 30 degrees about y, so LeftRay maps +z to about
		// (-0.5, 0, 0.87) and RightRay to (0.5, 0, 0.87). Both rays start on the front face of the
		// car's box, at z -8.
		ai.leftRay.transform.Rotate(0, -30, 0);
		ai.rightRay = Make("RightRay", car, -49, 0, -8);
		ai.rightRay.transform.Rotate(0, 30, 0);
		ai.lights = new[] { Make("BrakeLight1", car).AddComponent<Light>(), Make("BrakeLight2", car).AddComponent<Light>() };
		GameObject breakZone = Make("BreakZone", null, -50, 0, 40);
		breakZone.AddComponent<BreakZoneGizmos>();
		// The 2 x 7 x 10 box spans x -51 to -49 and z 35 to 45. It lies across the car's line at x
		// -50, between Node1 and Node2.
		breakZone.AddComponent<Collider>().size = new Vector3(2, 7, 10);

		var waypoints = Make("AiPath").AddComponent<AiPath>();
		// Waypoint1 to Waypoint3 sit at x 50 and z 20, 40 and 60, as children of AiPath, and the
		// list keeps them in that order.
		waypoints.waypoints = Enumerable.Range(1, 3).Select(i => Make("Waypoint" + i, waypoints.gameObject, 50, 0, 20 * i).transform).ToList();
		Make("Marker", null, 0, 0, 50).AddComponent<DrawGizmo>();
		Make("DestinationAchieved").AddComponent<DestinationAchieved>();
	}
}
