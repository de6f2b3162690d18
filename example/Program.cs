/*
 * Drives the menu scene and then the gameplay scene through the same calls a player's touches and
 * the physics engine would make, printing one line of visible state after each step. Every step
 * goes through Scene.Click or Scene.Overlap, each of which runs one Engine.Frame afterwards, or
 * through Engine.Frame directly. PlayerPrefs, Application's recorded requests, ScoreController's
 * statics and the ad counters are static, so values left by Menu are still there when Gameplay
 * reads them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using EVP;
using SWS;

// Plays the menu scene, then the gameplay scene, as a person would, and prints what they would see.
ScoreController.totalScore = 1200;
// totalScore is set before the menu scene is built, so whatever the menu scripts read from it at
// Start is already 1200.
Menu();
Gameplay();

static void Show (string step, string seen, params GameObject[] panels)
{
	// Lists, in the order passed, the names of the panels whose activeSelf is true; the step name
	// is padded to 22 columns so the state columns line up.
	string up = string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name));
	Console.WriteLine($"{step,-22} up [{up}] {seen}");
}

static string Ads ()
{
	// The counters only ever rise and survive Engine.NewScene, so the gameplay lines include every
	// ad shown during the menu.
	return $"ads: banner {admobe.bannerView.shown} interstitial {admobe.interstitial.shown} unity {Advertisement.shown}";
}

static void Menu ()
{
	Console.WriteLine("== menu scene (0)");
	MenuScene scene = new MenuScene();
	MainManueController menu = scene.menu;
	GameObject[] panels = { menu.MainMenuePanel, menu.ExitWindow, menu.Mode_SlectionPanel, menu.LevelSelectionPanel, scene.loading.gameObject };
	// PlayerPrefs.GetInt gives 0 for a key never set, so mode and level read 0 until a script
	// saves them, and levelAsked stays -1 until a load is requested.
	void See (string step) => Show(step, $"cash {menu.TotalCashLabel.text}/{scene.modes._TotalCashLabel.text} slider {scene.loading._SliderValue.value}"
		+ $" mode {PlayerPrefs.GetInt("MOdeSlection")} level {PlayerPrefs.GetInt("LevelNumber")} asked {Application.levelAsked}"
		+ $" quit {Application.quitAsked} url {Application.urlOpened} {Ads()}", panels);
	// The first frame runs Start on every script of an active object; scripts on objects built
	// inactive, such as mode selection, wait for the first frame after they are shown.
	Engine.Frame();
	See("menu opens");
	Scene.Click(menu.ExitButton);
	See("Exit");
	Scene.Click(menu.NoBUtton);
	See("No");
	// The key is held for exactly one frame, so only that frame's Update calls see
	// Input.GetKey("escape") return true.
	Input.held.Add("escape");
	Engine.Frame();
	Input.held.Clear();
	See("Escape held");
	Scene.Click(menu.YesButton);
	See("Yes");
	Scene.Click(menu.MoreGamesButton);
	See("More Games");
	Scene.Click(menu.RateUsButton);
	See("Rate Us");
	Scene.Click(menu.PlayButton);
	See("Play");
	Scene.Click(scene.modes.BackToMainButton);
	See("Back");
	Scene.Click(menu.PlayButton);
	Scene.Click(scene.modes.CareerStartButton);
	See("Play, Career");
	// The level select's own way back is not among these scripts.
	menu.LevelSelectionPanel.SetActive(false);
	menu.Mode_SlectionPanel.SetActive(true);
	Scene.Click(scene.modes.FreeRideButton);
	See("Free ride");
	// Engine.Frame raises every async load's progress by 0.25, capped at 1, so any load asked for
	// by the Free ride click reaches 1 within four frames.
	for (int i = 0; i < 5; i++) {
		Engine.Frame();
		See("loading");
	}
}

static void Gameplay ()
{
	Console.WriteLine("== gameplay scene (1)");
	GameplayScene scene = new GameplayScene();
	GameplayUIController ui = scene.ui;
	// FindGameObjectWithTag returns the first active object with that tag, here the VehicleManager
	// that GameplayScene builds.
	VehicleStandardInput input = GameObject.FindGameObjectWithTag("VehicleManager").GetComponent<VehicleStandardInput>();
	Animator door = scene.bus.BusDoor.GetComponent<Animator>();
	void See (string step) => Show(step, $"time {Time.timeScale} wheel {ui.GetComponent<SteeringWhele>().enabled} control {PlayerPrefs.GetInt("ControleOption")}"
		+ $" score {ui._ScoreLabel.text} music {ui.GameplayMusic.isPlaying} bus held {ui._BusPauseScript.pause} {Ads()}",
		scene.controls.gameObject, scene.controls.ArrowControles, scene.controls.GameplayPanel, ui.PauseButton, ui.PausePanel, ui.levelFailPanel, ui.levelUpPanel, ui.LoadingPanel);
	void Bus (string step) => Console.WriteLine($"{step,-22} brake {input.BrakeValue} paused {ui._BusPauseScript.pause} kinematic {scene.bus.GetComponent<Rigidbody>().isKinematic}"
		+ $" door open {door.GetBool("DoorOpen")} at stop {scene.bus._BusControllerScript.atstop} waiting {scene.pickPoint.StopPassenger} arrived {scene.pickPoint.BusArrieved}");
	void Van (string step) => Console.WriteLine($"{step,-22} wheels turning {scene.WheelsTurn()} van paused {scene.van.TrafficVan.moveRef.paused}");

	Engine.Frame(2);
	See("scene opens");
	// GameplayTests show timeScale at 0 until a control is chosen and at 1 after this click.
	Scene.Click(scene.controls.SteeringButton);
	See("Steering");
	ScoreController.score = 40;
	Engine.Frame();
	See("score 40");
	Scene.Click(ui.PauseButton);
	See("Pause");
	Scene.Click(ui.Resume_pause);
	See("Resume");

	// Each Overlap sends OnTriggerStay to both the bus and the pickup point, each with the other's
	// Collider, and then runs a frame.
	Scene.Overlap(scene.bus.gameObject, scene.pickPoint.gameObject);
	Bus("at the pickup");
	// The pickup starts with two waiting passengers, and the tests expect the brake to stay on
	// until both have been taken out.
	for (int i = 1; i <= 2; i++) {
		scene.pickPoint.StopPassenger_Out();
		Scene.Overlap(scene.bus.gameObject, scene.pickPoint.gameObject);
		Bus($"passenger {i} out");
	}
	Scene.Overlap(scene.bus.gameObject, scene.pickPoint.gameObject, "OnTriggerExit");
	Bus("leaves the pickup");
	Scene.Overlap(scene.bus.gameObject, scene.dropPoint);
	Bus("at the drop-off");
	// BusEmpty is what the drop-off waits for; before it is set, the overlap above leaves the bus
	// held.
	GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().BusEmpty = true;
	Scene.Overlap(scene.bus.gameObject, scene.dropPoint);
	Bus("bus empty");
	Scene.Overlap(scene.bus.gameObject, scene.dropPoint, "OnTriggerExit");
	Bus("leaves the drop-off");

	Van("car ahead");
	// Physics.Raycast skips inactive objects, so the van's ray now meets nothing.
	scene.obstacle.SetActive(false);
	Van("road clear");

	ui.LevelFail();
	// 30 frames of 0.02 s make 0.6 s of game time; GameplayTests show the fail panel still hidden
	// after 20 frames and shown after 30.
	Engine.Frame(30);
	See("level failed");
	Scene.Click(ui.Retry_LevelFail);
	Engine.Frame(5);
	See($"Retry: asked {Application.levelAsked} slider {ui.LoadingPanel.GetComponent<UISlider>().value}");

	Console.WriteLine("== gameplay scene (1) again");
	// Playing builds a new scene whose Engine.NewScene drops every object of the failed run and
	// resets levelAsked to -1, then runs a frame and clicks Steering.
	scene = GameplayScene.Playing();
	ui = scene.ui;
	ui.LevelUP();
	Engine.Frame(110);
	See("level up");
	Scene.Click(ui.Next_LevelUP);
	Console.WriteLine($"{"Next",-22} level {PlayerPrefs.GetInt("LevelNumber")} unlocked {PlayerPrefs.GetInt("LeveltoUnlock")} asked {Application.levelAsked} next level {ui.GameManager.GetComponent<playerPositionHoldar>().Next_Level}");
}
