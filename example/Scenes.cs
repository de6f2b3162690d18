/*
 * Builds the two scenes' objects in code, wiring the game scripts' fields to the panels, buttons
 * and colliders they expect. It also gives the host Click and Overlap, which act as touches and
 * physics contacts. Each scene constructor calls Engine.NewScene before making anything, because
 * every new GameObject registers itself in Engine.objects and the clear would otherwise drop it.
 * Objects built inactive keep their scripts from starting until they are shown, and no script
 * starts before the first Engine.Frame.
 */
using UnityEngine;
using EVP;
using SWS;

// What Unity's scene files would hold, built in code, and the player's part: clicks and overlaps.
public class Scene
{
	/// <summary>
	/// The constructor adds the new object to Engine.objects, so it takes part in the frames and
	/// tag searches of the current scene.
	/// </summary>
	public static GameObject Make (string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	public static T Add<T> (string name, bool active = true) where T : Component, new()
	{
		return Make(name, active).AddComponent<T>();
	}

	/// <summary>
	/// Both scenes use this one shape: a hidden object whose laodingScene script holds, in
	/// _SliderValue, the UISlider on that same object.
	/// </summary>
	public static laodingScene LoadingPanel ()
	{
		laodingScene loading = Add<laodingScene>("LoadingPanel", false);
		loading._SliderValue = loading.gameObject.AddComponent<UISlider>();
		return loading;
	}

	// NGUI sends OnClick to the touched button; the frame after shows the result.
	public static void Click (GameObject button)
	{
		// SendMessage calls OnClick on every component of the button; a UIEventListener there
		// passes it to whatever onClick a script registered, and a button with none does nothing.
		button.SendMessage("OnClick");
		Engine.Frame();
	}

	// The physics engine reports an overlap to both objects.
	public static void Overlap (GameObject a, GameObject b, string message = "OnTriggerStay")
	{
		// Each side gets the other's Collider as the argument; an object with no Collider would be
		// sent null.
		a.SendMessage(message, b.GetComponent<Collider>());
		b.SendMessage(message, a.GetComponent<Collider>());
		Engine.Frame();
	}
}

// Scene 0: the main menu, mode selection, level select and the loading panel.
public class MenuScene : Scene
{
	public MainManueController menu;
	public MOdeSelection modes;
	public laodingScene loading;

	public MenuScene ()
	{
		// Clears the last scene's objects, timed invokes and loads and resets levelAsked, so it
		// must run before any Make.
		Engine.NewScene();
		menu = Add<MainManueController>("MenuManager");
		menu.MainMenuePanel = Make("MainMenuePanel");
		menu.TotalCashLabel = Add<UILabel>("TotalCashLabel");
		menu.PlayButton = Make("PlayButton");
		menu.MoreGamesButton = Make("MoreGamesButton");
		menu.RateUsButton = Make("RateUsButton");
		menu.NoAdsButton = Make("NoAdsButton");
		menu.ExitButton = Make("ExitButton");
		menu.ExitWindow = Make("ExitWindow", false);
		menu.YesButton = Make("YesButton");
		menu.NoBUtton = Make("NoBUtton");
		menu.LevelSelectionPanel = Make("LevelSelectionPanel", false);
		loading = LoadingPanel();

		// Built hidden, so MOdeSelection's Start waits for the first frame after the panel is
		// shown.
		modes = Add<MOdeSelection>("Mode_SlectionPanel", false);
		// Mode selection shares the menu's panel objects, so a switch made by either script is
		// seen by both.
		menu.Mode_SlectionPanel = modes.gameObject;
		modes.MainManuePanel = menu.MainMenuePanel;
		modes.LevelSlectPanel = menu.LevelSelectionPanel;
		modes.LoadingPanel = loading.gameObject;
		modes.FreeRideButton = Make("FreeRideButton");
		modes.CareerStartButton = Make("CareerStartButton");
		modes.BackToMainButton = Make("BackToMainButton");
		modes._TotalCashLabel = Add<UILabel>("ModeCashLabel");
	}
}

// Scene 1: the gameplay UI, the bus with its stops, and a traffic van with an obstacle ahead.
public class GameplayScene : Scene
{
	public GameplayUIController ui;
	public ConroleOption controls;
	public BusStopAction bus;
	public BusStop pickPoint;
	public GameObject dropPoint;
	public SmartRaycast van;
	public GameObject obstacle;

	public GameplayScene ()
	{
		Engine.NewScene();
		ui = Add<GameplayUIController>("UIRoot");
		ui.gameObject.AddComponent<SteeringWhele>();
		ui.gameObject.AddComponent<AudioSource>();
		ui._ScoreLabel = Add<UILabel>("ScoreLabel");
		ui.PauseButton = Make("PauseButton", false);
		ui.GameManager = Add<playerPositionHoldar>("GameManager").gameObject;
		ui.PausePanel = Make("PausePanel", false);
		ui.Home_pause = Make("Home_pause");
		ui.Resume_pause = Make("Resume_pause");
		ui.replay_pause = Make("replay_pause");
		ui.levelUpPanel = Make("levelUpPanel", false);
		ui.Home_LevelUP = Make("Home_LevelUP");
		ui.Next_LevelUP = Make("Next_LevelUP");
		ui.Replay_LevelUP = Make("Replay_LevelUP");
		ui.levelFailPanel = Make("levelFailPanel", false);
		ui.Home_LevelFail = Make("Home_LevelFail");
		ui.Retry_LevelFail = Make("Retry_LevelFail");
		ui.LoadingPanel = LoadingPanel().gameObject;
		ui.GameplayUI = Make("GameplayUI");
		// Tagged so that FindGameObjectWithTag can find them; it returns the first active object
		// whose tag matches.
		Add<ScoreController>("ScoreController").gameObject.tag = "ScoreController";
		Add<GameController>("GameController").gameObject.tag = "GameController";
		Add<VehicleStandardInput>("VehicleManager").gameObject.tag = "VehicleManager";

		bus = Add<BusStopAction>("Bus");
		bus.gameObject.tag = "Bus";
		bus.gameObject.AddComponent<Collider>();
		bus.gameObject.AddComponent<Rigidbody>();
		bus.gameObject.AddComponent<GenralBusInput>();
		bus._BusContrtoller = bus.gameObject;
		// RigidbodyPause copies pause into the bus Rigidbody's isKinematic on every Update and
		// looks that Rigidbody up in Start, so the Rigidbody must be on the bus before the first
		// frame.
		ui._BusPauseScript = bus.gameObject.AddComponent<RigidbodyPause>();
		bus.CameraController = Add<VehicleCameraController>("CameraController").gameObject;
		bus.BusDoor = Add<Animator>("BusDoor").gameObject;
		pickPoint = Add<BusStop>("PickPoint");
		pickPoint.gameObject.AddComponent<Collider>();
		// Two passengers wait at the pickup, so the tests expect the bus to be held there until
		// StopPassenger_Out has run twice.
		pickPoint.StopPassenger = 2;
		// The drop-off is a bare collider with no script, so only the bus reacts to an overlap
		// with it.
		dropPoint = Add<Collider>("DropPoint").gameObject;

		controls = Add<ConroleOption>("ControlePanel");
		controls.ControlePanel = controls.gameObject;
		controls.UIRoot = ui.gameObject;
		controls.SteeringButton = Make("SteeringButton");
		controls.ArrowButton = Make("ArrowButton");
		controls.ArrowControles = Make("ArrowControles", false);
		controls.GameplayPanel = Make("GameplayPanel", false);
		// Both scripts hold the same PauseButton and RigidbodyPause, so either one can show the
		// button or hold the bus.
		controls.PauseButton = ui.PauseButton;
		controls._RigidbodyPause = ui._BusPauseScript;

		van = Add<SmartRaycast>("TrafficVan");
		// Only bit 8 is set, matching the obstacle's layer 8 below; Physics.Raycast skips an
		// object when layerMask & (1 << layer) is 0, so moving the car to any other layer leaves
		// the ray clear.
		van.raycastLayers = 1 << 8;
		van.Speed = 10;
		van.TrafficVan = new SmartRaycast.ExampleClass5 { moveRef = van.gameObject.AddComponent<splineMove>() };
		van.Wheels = new[] { Make("FrontWheel"), Make("BackWheel") };
		// A ray from the origin along +z meets this sphere at 10 - sqrt(2*2 - 0) = 8, and a ray
		// that passes 3 or more to the side of its centre misses, since 3*3 > 2*2.
		SphereCollider car = Add<SphereCollider>("CarAhead");
		car.radius = 2;
		obstacle = car.gameObject;
		obstacle.layer = 8;
		obstacle.transform.position = new Vector3(0, 0, 10);
	}

	// The scene after its first frame and a click on a control button.
	public static GameplayScene Playing (bool steering = true)
	{
		// The frame runs before the click, so every script has had Start before a control is
		// chosen.
		GameplayScene scene = new GameplayScene();
		Engine.Frame();
		Click(steering ? scene.controls.SteeringButton : scene.controls.ArrowButton);
		return scene;
	}

	// Whether the van's wheels turn over the next two frames.
	public bool WheelsTurn ()
	{
		// Only the first wheel is sampled; Transform.up is the object's rotation applied to
		// (0,1,0).
		Vector3 before = van.Wheels[0].transform.up;
		Engine.Frame(2);
		// A 90° turn about x moves up from (0,1,0) to (0,0,1), a change of about 1.41, while a
		// spin about the wheel's own up axis leaves up unchanged and reads as not turning.
		return (van.Wheels[0].transform.up - before).magnitude > 0;
	}
}
