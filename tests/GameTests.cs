/*
 * Plays the game through a text-command host and checks what it prints, which objects are active,
 * PlayerPrefs and engine statics such as Time.timeScale. Each test gets a fresh Host in a new
 * temporary directory and sends it "wait", "click", "key", "move", "get", "prefs" and "gizmos"
 * commands. Run captures the console text of one batch of commands, and Get reads a single value
 * out of that text. Shown reports which named objects are active. Menu and Play step through the
 * splash, menu and level selection so that later assertions start from a known screen.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Each test starts the game as the host does, from clean statics and PlayerPrefs, and plays it with the
// host's commands. The engine is static, so the tests of this one class run one at a time.
public class GameTests : IDisposable {
	/// <summary>
	/// Kept so Dispose can give the real console back after the constructor redirects it.
	/// </summary>
	readonly TextWriter console = Console.Out;
	/// <summary>
	/// Collects everything the host writes. Run clears it first, so each result holds only its own
	/// batch.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	readonly Host host;

	public GameTests () {
		// A new empty temporary folder per test means files the game writes there, such as
		// PlayerPrefs.txt, never carry over from another test.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		// These statics keep their values between tests, and some tests set them directly, so they
		// are reset before the Host starts and reads them.
		LockingManagement.LevelNumber = 0;
		MenuMaster.EnvironmentNo = 0;
		TrailerManager.TrailerSelected = null;
		InventoryManager.VehicleColor = null;
		RenderSettings.skybox = null;
		// Redirected before the Host is built so that anything it prints while starting is
		// captured too.
		Console.SetOut(output);
		host = new Host();
	}

	public void Dispose () {
		// Without this, code run after the test would keep writing into this test's StringWriter.
		Console.SetOut(console);
	}

	// What the commands print.
	string Run (params string[] commands) {
		// Clearing is what lets Count(first, ...) see exactly one ad line for one key press rather
		// than text from earlier batches.
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			host.Do(command);
		return output.ToString();
	}

	string Get (string name, string path) {
		// Expects a reply containing " = ". Index 1 is the text between the first and second
		// separator, trimmed. A reply without the separator throws IndexOutOfRangeException.
		return Run("get " + name + " " + path).Split(" = ")[1].Trim();
	}

	// The named objects that are active, in the order given.
	static string Shown (params string[] names) {
		// GameObject.Find returns null for inactive or absent objects, and UnityEngine.Object's
		// bool conversion drops those. The result keeps the argument order and is "" when none are
		// active.
		return string.Join(" ", names.Where(name => GameObject.Find(name)));
	}

	static int Count (string text, string line) {
		// Escaping makes characters such as '.' or '(' match literally. Non-overlapping
		// occurrences are counted.
		return Regex.Matches(text, Regex.Escape(line)).Count;
	}

	/// <summary>
	/// Shown lists these panels in this order, so a result naming one panel means that panel alone
	/// is active.
	/// </summary>
	static readonly string[] menuPanels = { "MainMenuPanel", "EnvironmentPanel", "TruckSetting", "TrailerSetting", "SettingPanel", "LevelSelection", "EscapePanel" };
	static readonly string[] gamePanels = { "MissionDescripionPanel", "GamePlayPanel", "PausePanel", "GameOverPanel", "LevelCompletPanel" };

	// From the splash on to the main menu, then each click with a frame after it.
	string Menu (params string[] clicks) {
		// The splash wait is added only while LoadSplash is active. It therefore falls in a test's
		// first call, and 4.1 s clears the four-second splash.
		string[] splash = GameObject.Find("LoadSplash") ? new[] { "wait 4.1" } : new string[0];
		// For example, Menu("A", "B") sends wait 4.1, click MenuMaster A, wait 0.02, click
		// MenuMaster B, wait 0.02, wait 0.02. Menu() just passes the splash and one frame.
		return Run(splash.Concat(clicks.SelectMany(c => new[] { "click MenuMaster " + c, "wait 0.02" })).Append("wait 0.02").ToArray());
	}

	string Play (string loadLevel = "LoadLevelOne") {
		Menu("GotoLevelSelection");
		// The 0.1 s wait lets the loading splash give way to the gameplay panel, as the
		// level-selection test shows step by step.
		return Run("click LockingManagement " + loadLevel, "wait 0.1");
	}

	[Fact]
	public void Splash_loads_the_main_menu_after_four_seconds () {
		// At 3.9 s the splash is still up; 0.1 s more completes four seconds and the main menu
		// replaces it.
		Run("wait 3.9");
		Assert.Equal("LoadSplash", Shown("LoadSplash", "MainMenuPanel"));
		Run("wait 0.1");
		Assert.Equal("MainMenuPanel", Shown("LoadSplash", "MainMenuPanel"));
	}

	[Fact]
	public void Menu_buttons_open_their_panels_and_back_goes_back () {
		Menu("GotoEnvironmentPanel");
		Assert.Equal("EnvironmentPanel", Shown(menuPanels));
		Menu("GotoTruckSelection");
		Assert.Equal("TruckSetting", Shown(menuPanels));
		Menu("BackButtonClicked");
		Assert.Equal("EnvironmentPanel", Shown(menuPanels));
		Menu("GotoTrailerSelection", "BackButtonClicked");
		Assert.Equal("MainMenuPanel", Shown(menuPanels));
		Menu("SettingButtonClicked");
		Assert.Equal("SettingPanel", Shown(menuPanels));
		// Backing out of level selection prints an ad call.
		Assert.Contains("AdsManager.BackPressads", Menu("GotoLevelSelection", "BackButtonClicked"));
		Assert.Equal("MainMenuPanel", Shown(menuPanels));
		Assert.Contains("OpenURL http://studio.example/privacy.html", Menu("privacy"));
	}

	[Fact]
	public void Escape_and_quit_open_the_escape_panel_no_closes_it_and_yes_quits () {
		Menu();
		string first = Run("key Escape", "wait 0.1");
		Assert.Equal("EscapePanel", Shown(menuPanels));
		Assert.Equal(1, Count(first, "AdsManager.LevelQuittt"));
		// A second Escape while the panel is already open still prints exactly one quit ad call,
		// and afterwards the music is not playing.
		Assert.Equal(1, Count(Run("key Escape", "wait 0.1"), "AdsManager.LevelQuittt"));
		Assert.False(GameObject.Find("MusicManager").GetComponent<AudioSource>().isPlaying);
		Menu("NoButtonClicked");
		Assert.Equal("MainMenuPanel", Shown(menuPanels));
		Menu("QuitButton");
		Assert.Equal("EscapePanel", Shown(menuPanels));
		Assert.Contains("Application.Quit", Menu("YesButtonClicked"));
		// Once the game has quit, Do returns false for further commands.
		Assert.False(host.Do("wait 1"));
	}

	[Fact]
	public void Back_does_nothing_on_the_main_menu_and_quit_only_works_there () {
		Menu("BackButtonClicked");
		Assert.Equal("MainMenuPanel", Shown(menuPanels));
		// QuitButton from the settings panel leaves settings showing, because quitting is accepted
		// only on the main menu.
		Menu("SettingButtonClicked", "QuitButton");
		Assert.Equal("SettingPanel", Shown(menuPanels));
	}

	[Fact]
	public void The_chosen_environment_sets_the_gameplay_sky_and_sun () {
		// The environment is picked before Play so gameplay loads with that choice.
		Menu("GotoEnvironmentPanel", "NightView");
		Play();
		Assert.Equal("StaryNight", Get("RenderSettings", "skybox"));
		Assert.Equal("0.4", Get("Sun", "intensity"));
	}

	[Fact]
	public void Truck_colour_paints_the_shared_body_only_while_the_truck_panel_shows () {
		Menu();
		// This colour click comes while only the main menu shows, and the body stays white. The
		// blue click below, made while TruckSetting shows, carries into gameplay.
		Run("click InventoryManager RedTruckActive", "wait 0.1");
		Assert.Equal("RGBA(1, 1, 1, 1)", Get("InventoryManager", "Truck_Body.color"));
		Menu("GotoEnvironmentPanel", "GotoTruckSelection");
		Run("click InventoryManager BlueTruckActive", "wait 0.1");
		Play();
		Assert.Equal("RGBA(0, 0, 1, 1)", Get("EnvironmentHander", "TruckBody.color"));
	}

	[Fact]
	public void The_chosen_trailer_alone_is_shown_with_the_long_camera () {
		Menu("GotoTrailerSelection");
		// One Next from the first trailer selects Tanker. Gameplay then shows only that trailer,
		// and the camera uses distance 25 and height 12.
		Run("click TrailerManager Next", "wait 0.1");
		Assert.Equal("Tanker", Get("TrailerName", "text"));
		Play();
		Assert.Equal("Tanker", Shown("Trailer", "Tanker", "Semi", "Logger"));
		Assert.Equal("25 12", Get("MainCamera", "distance") + " " + Get("MainCamera", "height"));
	}

	[Fact]
	public void Trailer_choice_stops_at_both_ends_and_a_missing_choice_gives_the_short_camera () {
		Menu();
		// Four Nexts end on Logger and four Prevs end on Trailer, so the choice does not wrap at
		// either end.
		Run("click TrailerManager Next", "click TrailerManager Next", "click TrailerManager Next", "click TrailerManager Next", "wait 0.1");
		Assert.Equal("Logger", Get("TrailerName", "text"));
		Run("click TrailerManager Prev", "click TrailerManager Prev", "click TrailerManager Prev", "click TrailerManager Prev", "wait 0.1");
		Assert.Equal("Trailer", Get("TrailerName", "text"));
		Play();
		// Clearing the static and restarting shows no trailer and uses the short 13/7 camera.
		TrailerManager.TrailerSelected = null;
		Run("click GameMaster Restart", "wait 0.1");
		Assert.Equal("", Shown("Trailer", "Tanker", "Semi", "Logger"));
		Assert.Equal("13 7", Get("MainCamera", "distance") + " " + Get("MainCamera", "height"));
	}

	[Fact]
	public void Free_drive_loads_gameplay_with_no_trailer_and_no_destination () {
		Menu();
		// FreeDrive skips level selection, sets level 20 and shows neither the destination nor any
		// trailer.
		Run("click TrailerManager FreeDrive", "wait 0.1");
		Assert.Equal("20", Get("LockingManagement", "LevelNumber"));
		Assert.Equal("GamePlayPanel", Shown(gamePanels));
		Assert.Equal("", Shown("Destination", "Trailer", "Tanker", "Semi", "Logger"));
		Assert.Equal("13", Get("MainCamera", "distance"));
	}

	[Fact]
	public void A_level_shows_only_when_its_key_is_one_and_its_button_starts_it () {
		// Only a value of 1 unlocks: L3 = 1 shows L3, L4 = 2 keeps Lock4, unset L2 keeps Lock2,
		// and L1 shows with no key.
		PlayerPrefs.SetInt("L3", 1);
		PlayerPrefs.SetInt("L4", 2);
		Menu("GotoLevelSelection");
		Assert.Equal("L1 L3 Lock2 Lock4", Shown("L1", "L2", "L3", "L4", "Lock2", "Lock3", "Lock4"));
		Run("click LockingManagement LoadLevelThree");
		Assert.Equal("3", Get("LockingManagement", "LevelNumber"));
		// Right after the click only the loading splash is active; gameplay appears after 0.1 s.
		Assert.Equal("LoadingSplash", Shown("LoadingSplash"));
		Run("wait 0.1");
		Assert.Equal("GamePlayPanel", Shown("GamePlayPanel"));
	}

	[Fact]
	public void Gameplay_starts_at_the_levels_pick_up_point_and_the_timer_counts_down () {
		Play("LoadLevelThree");
		// Choosing level three puts Destination on Level3's position, and with no environment
		// chosen the skybox stays null.
		Assert.Equal(Get("Level3", "transform.position"), Get("Destination", "transform.position"));
		Assert.Equal("null", Get("RenderSettings", "skybox"));
		Run("wait 1");
		Assert.Equal("01:48", Get("TimerText", "text"));
	}

	[Fact]
	public void At_zero_the_game_over_panel_shows_with_its_ads_once () {
		Play();
		// 121 s runs past the level-one timer, which the restart test shows starting above 119 s,
		// and exactly one failure ad is printed.
		string end = Run("wait 121");
		Assert.Equal("GameOverPanel", Shown(gamePanels));
		Assert.Equal(1, Count(end, "AdsManager.LevelFailleddd"));
	}

	[Fact]
	public void Pause_resume_settings_mission_restart_menu_and_links () {
		Play();
		string paused = Run("click GameMaster PausedHere", "wait 0.5");
		Assert.Equal("PausePanel", Shown(gamePanels));
		Assert.Equal(1, Count(paused, "AdsManager.LevelPauseddd"));
		// Pausing slows time to 0.2 rather than stopping it, and Resume sets it back to 1.
		Assert.Equal(0.2f, Time.timeScale);
		Run("click GameMaster SettingClicked", "wait 0.1");
		// SettingClicked while paused shows nothing; the same click after Resume opens Setting.
		Assert.Equal("", Shown("Setting"));
		Run("click GameMaster Resume", "wait 0.1");
		Assert.Equal("GamePlayPanel", Shown(gamePanels));
		Assert.Equal(1f, Time.timeScale);
		Run("click GameMaster SettingClicked");
		Assert.Equal("Setting", Shown("Setting"));
		Run("click GameMaster SettingBackClicked");
		Assert.Equal("", Shown("Setting"));
		Run("click GameMaster D", "wait 0.1");
		Assert.Equal("MissionDescripionPanel", Shown(gamePanels));
		Run("click GameMaster ClickHereToContinue", "wait 0.1");
		Assert.Equal("GamePlayPanel MapCamera", Shown(gamePanels.Append("MapCamera").ToArray()));
		// After ten seconds of play, Restart sets TimeLeft back above 119.
		Run("wait 10", "click GameMaster Restart", "wait 0.04");
		Assert.True(float.Parse(Get("GameMaster", "TimeLeft")) > 119);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.valmevan.assault", Run("click GameMaster GameAssaultCommando"));
		Run("click GameMaster MenuBack", "wait 0.1");
		Assert.Equal("MainMenuPanel", Shown(menuPanels));
	}

	[Fact]
	public void Passenger_is_picked_up_and_dropped_off_and_only_the_next_level_unlocks () {
		Play("LoadLevelTwo");
		// Reaching the Level2 point spawns both passengers, freezes the truck with drag 1000 and
		// its controller off, and moves Destination to Level3. The male passenger is gone after 2
		// s, and control returns after 4 s more.
		Run("move PlayerTruck Level2", "wait 0.3");
		Assert.Equal("Female(Clone) Male(Clone)", Shown("Female(Clone)", "Male(Clone)"));
		Assert.Equal("1000", Get("PlayerTruck", "drag"));
		Assert.Equal("False", Get("PlayerTruck", "RCCCarControllerV2.enabled"));
		Assert.Equal(Get("Level3", "transform.position"), Get("Destination", "transform.position"));
		Run("wait 2");
		Assert.Equal("", Shown("Male(Clone)"));
		Run("wait 4");
		Assert.Equal("True", Get("PlayerTruck", "RCCCarControllerV2.enabled"));
		string dropped = Run("move PlayerTruck Level3", "wait 3.3");
		Assert.Equal("LevelCompletPanel", Shown(gamePanels));
		Assert.Contains("AdsManager.LevelCompleteee", dropped);
		// Keeps only prefs lines starting with "L". A single "L3 = 1" means finishing level two
		// unlocked level three and nothing else.
		Assert.Equal("L3 = 1", string.Join(",", Run("prefs").Split('\n').Where(l => l.StartsWith("L"))).Trim());
	}

	[Fact]
	public void Control_buttons_set_the_flags_of_every_car_controller () {
		Play();
		// Both flags start false. Steering sets the wheel flag, tilt sets the accelerometer flag,
		// and MobileInput clears both.
		Assert.Equal("False False", Get("PlayerTruck", "useAccelerometerForSteer") + " " + Get("PlayerTruck", "steeringWheelControl"));
		Run("click InputControlManager Steering");
		Assert.Equal("False True", Get("PlayerTruck", "useAccelerometerForSteer") + " " + Get("PlayerTruck", "steeringWheelControl"));
		Run("click InputControlManager TitltControl");
		Assert.Equal("True", Get("PlayerTruck", "useAccelerometerForSteer"));
		Run("click InputControlManager MobileInput");
		Assert.Equal("False False", Get("PlayerTruck", "useAccelerometerForSteer") + " " + Get("PlayerTruck", "steeringWheelControl"));
	}

	[Fact]
	public void Sound_and_music_toggles_are_saved_and_the_music_follows () {
		Menu("SettingButtonClicked");
		Assert.True(GameObject.Find("MusicManager").GetComponent<AudioSource>().isPlaying);
		Run("click MusicManager MusicOnOff", "click MusicManager SoundOnOff", "wait 0.1");
		Assert.False(GameObject.Find("MusicManager").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("MusicOff SoundOff", Shown("MusicOn", "MusicOff", "SoundOn", "SoundOff"));
		// The prefs file holds tab-separated name, type and value, with the music flag stored as
		// the string "False".
		Assert.Contains("MusicOn\tstring\tFalse", File.ReadAllText("PlayerPrefs.txt"));
		Run("click MusicManager MusicOnOff", "wait 0.1");
		Assert.True(GameObject.Find("MusicManager").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void Ai_car_drives_for_its_node_brakes_for_the_player_and_steers_away () {
		Play();
		// With the road clear, the AI car's first wheel steers 0 and drives with torque 90 and no
		// brake.
		Assert.Equal("0 90 0", Get("Wheel1", "steerAngle") + " " + Get("Wheel1", "motorTorque") + " " + Get("Wheel1", "brakeTorque"));
		Assert.Equal("", Shown("BrakeLight1", "BrakeLight2"));
		// A player at (-50, 0, -4) makes the AI brake with 500 and cut motor torque, lighting both
		// brake lights. At (-54.5, 0, -5) the AI releases the brake and steers 45.
		Run("move PlayerTruck -50 0 -4", "wait 0.1");
		Assert.Equal("500 0", Get("Wheel1", "brakeTorque") + " " + Get("Wheel1", "motorTorque"));
		Assert.Equal("BrakeLight1 BrakeLight2", Shown("BrakeLight1", "BrakeLight2"));
		Run("move PlayerTruck -54.5 0 -5", "wait 0.1");
		Assert.Equal("", Shown("BrakeLight1", "BrakeLight2"));
		Assert.Equal("45", Get("Wheel1", "steerAngle"));
		Run("move PlayerTruck 0 0 0", "move AiCar -45 0 10", "wait 0.1");
		// With the AI at (-45, 0, 10) and the player back at the origin, its steer angle goes
		// below -10.
		Assert.True(float.Parse(Get("Wheel1", "steerAngle")) < -10);
	}

	[Fact]
	public void Ai_car_moves_on_within_four_metres_loops_and_stops_in_a_break_zone () {
		Play();
		Run("move AiCar Node1", "wait 0.02", "move AiCar Node2", "wait 0.02", "move AiCar Node3", "wait 0.02");
		// Reaching each node advances currentNode by one. After the third it reads 4, and one
		// frame later it wraps to 1.
		Assert.Equal("4", Get("AiCar", "currentNode"));
		Run("wait 0.02");
		Assert.Equal("1", Get("AiCar", "currentNode"));
		// A break zone lights the brake light, and within two seconds the car moves on and the
		// light goes off.
		Run("move AiCar BreakZone", "wait 0.1");
		Assert.Equal("BrakeLight1", Shown("BrakeLight1"));
		Run("wait 2");
		Assert.Equal("", Shown("BrakeLight1"));
	}

	[Fact]
	public void Cameras_follow_and_orbit_their_trucks () {
		Menu();
		string truck = Get("MenuTruck", "transform.rotation"), camera = Get("MenuCamera", "transform.position");
		Run("wait 1");
		Assert.NotEqual(truck, Get("MenuTruck", "transform.rotation"));
		Assert.NotEqual(camera, Get("MenuCamera", "transform.position"));
		// The menu camera orbits about 15.81 units from the origin, compared to two decimal
		// places.
		Assert.Equal(15.81f, Vector3.Distance(GameObject.Find("MenuCamera").transform.position, Vector3.zero), 2);
		Play();
		Run("move PlayerTruck 7 0 9", "wait 0.02");
		// The map camera takes the truck's position within one frame.
		Assert.Equal("(7, 0, 9)", Get("MapCamera", "transform.position"));
	}

	[Fact]
	public void Gizmos_draw_waypoints_paths_break_zones_and_markers () {
		Play();
		string drawn = Run("gizmos");
		// Each expected line fixes a drawing: waypoint spheres and the lines between them, a path
		// line, a half-transparent break-zone cube and a marker sphere of radius 2.
		Assert.Contains("Gizmos.DrawSphere (50, 0, 20) 1 RGBA(1, 0, 0, 1)", drawn);
		Assert.Contains("Gizmos.DrawLine (50, 0, 20) (50, 0, 40) RGBA(1, 0, 0, 1)", drawn);
		Assert.Contains("Gizmos.DrawLine (-50, 0, 20) (-80, 0, 60) RGBA(1, 0, 0, 1)", drawn);
		Assert.Contains("Gizmos.DrawCube (-50, 0, 40) (2, 7, 10) RGBA(3, 0, 0, 0.5)", drawn);
		Assert.Contains("Gizmos.DrawSphere (0, 0, 50) 2 RGBA(1, 0, 0, 1)", drawn);
	}

	[Fact]
	public void With_ads_removed_no_ad_is_called () {
		PlayerPrefs.SetInt("removeads", 1);
		// With removeads set to 1, the menu, Escape, level load and pause print no ad text at all.
		string played = Menu("GotoLevelSelection") + Run("key Escape", "click LockingManagement LoadLevelOne", "wait 0.1", "click GameMaster PausedHere", "wait 0.1");
		Assert.DoesNotContain("AdsManager", played);
	}
}
