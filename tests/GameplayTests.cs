/*
 * xUnit tests that build the gameplay scene and act on it with Scene.Click, Scene.Overlap,
 * Engine.Frame and direct calls on the game's scripts. They then assert what a player would see:
 * panels, Time.timeScale, the bus's brake, door and body, saved PlayerPrefs and the level asked
 * for. Most start from GameplayScene.Playing, which has already run the first frame and chosen
 * steering; the others build the scene themselves when they must act before that. Frame counts are
 * in steps of 0.02 s of game time.
 */
using UnityEngine;
using EVP;
using Xunit;

public class GameplayTests : Fresh
{
	/// <summary>
	/// False once arrows are chosen, as the first test asserts.
	/// </summary>
	static bool Wheel (GameplayScene scene) { return scene.ui.GetComponent<SteeringWhele>().enabled; }

	[Fact]
	public void TimeStandsStillUntilAControlIsChosen ()
	{
		GameplayScene scene = new GameplayScene();
		// Pause is set first so the test can see the control click clear it.
		scene.ui._BusPauseScript.pause = true;
		Engine.Frame(5);
		// Five frames without a choice of control leave game time stopped.
		Assert.Equal(0, Time.timeScale);
		Scene.Click(scene.controls.SteeringButton);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Wheel(scene));
		Assert.False(scene.controls.ArrowControles.activeSelf);
		Assert.False(scene.ui._BusPauseScript.pause);
		// Steering saves ControleOption 1, and arrows, checked next, save 0.
		Assert.Equal(1, PlayerPrefs.GetInt("ControleOption"));

		scene = GameplayScene.Playing(steering: false);
		Assert.False(Wheel(scene));
		Assert.True(scene.controls.ArrowControles.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("ControleOption"));
	}

	[Fact]
	public void ScoreAndMusicFollowPlayAndFreezeWhilePaused ()
	{
		GameplayScene scene = GameplayScene.Playing();
		ScoreController.score = 40;
		Engine.Frame();
		Assert.Equal("40", scene.ui._ScoreLabel.text);
		Assert.True(scene.ui.GameplayMusic.isPlaying);
		Scene.Click(scene.ui.PauseButton);
		// The label is asserted still at 40 after a frame, so the score is not copied to it while
		// paused.
		ScoreController.score = 99;
		Engine.Frame();
		Assert.Equal("40", scene.ui._ScoreLabel.text);
		Assert.False(scene.ui.GameplayMusic.isPlaying);
	}

	[Fact]
	public void PauseAndResume ()
	{
		GameplayScene scene = GameplayScene.Playing();
		Scene.Click(scene.ui.PauseButton);
		Assert.True(scene.ui.PausePanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Wheel(scene));
		Assert.True(scene.bus.GetComponent<Rigidbody>().isKinematic);
		Scene.Click(scene.ui.Resume_pause);
		Assert.False(scene.ui.PausePanel.activeSelf);
		Assert.True(scene.ui.PauseButton.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Wheel(scene));
		Assert.False(scene.bus.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void PauseRules ()
	{
		GameplayScene scene = new GameplayScene();
		Engine.Frame();
		// MyClick is called directly on the first frame, before any control is chosen, and must
		// not open the pause panel.
		scene.ui.MyClick(scene.ui.PauseButton);
		Assert.False(scene.ui.PausePanel.activeSelf);

		scene = GameplayScene.Playing(steering: false);
		Scene.Click(scene.ui.PauseButton);
		// LevelFail is called while paused and then play resumes; after 50 frames the fail panel
		// is still hidden, and with arrows chosen the wheel stays off.
		scene.ui.LevelFail();
		Scene.Click(scene.ui.Resume_pause);
		Engine.Frame(50);
		Assert.False(scene.ui.levelFailPanel.activeSelf);
		Assert.False(Wheel(scene));
	}

	[Fact]
	public void LevelFailPanelThenRetryAndHome ()
	{
		GameplayScene scene = GameplayScene.Playing();
		scene.ui.LevelFail();
		// 20 frames (0.4 s) leave the panel hidden and 30 frames (0.6 s) show it, which puts the
		// fail delay between those times.
		Engine.Frame(20);
		Assert.False(scene.ui.levelFailPanel.activeSelf);
		Engine.Frame(10);
		Assert.True(scene.ui.levelFailPanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Scene.Click(scene.ui.Retry_LevelFail);
		Assert.True(scene.ui.LoadingPanel.activeSelf);
		// Retry asks for scene 1 again, and Home on the same panel asks for scene 0.
		Assert.Equal(1, Application.levelAsked);
		Scene.Click(scene.ui.Home_LevelFail);
		Assert.Equal(0, Application.levelAsked);
	}

	[Fact]
	public void LevelUpPanelThenNextHomeAndReplay ()
	{
		// Next moves the level from 3 to 4 and raises the unlocked level from 3 to 4 with it.
		PlayerPrefs.SetInt("LevelNumber", 3);
		PlayerPrefs.SetInt("LeveltoUnlock", 3);
		GameplayScene scene = GameplayScene.Playing();
		scene.ui.LevelUP();
		Engine.Frame(95);
		Assert.False(scene.ui.levelUpPanel.activeSelf);
		Engine.Frame(10);
		Assert.True(scene.ui.levelUpPanel.activeSelf);
		Scene.Click(scene.ui.Next_LevelUP);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Equal(4, PlayerPrefs.GetInt("LeveltoUnlock"));
		Assert.Equal(1, Application.levelAsked);
		Assert.True(scene.ui.GameManager.GetComponent<playerPositionHoldar>().Next_Level);

		// The new scene starts from LevelNumber 4, and Home raises LeveltoUnlock from 4 to 5.
		scene = GameplayScene.Playing();
		Scene.Click(scene.ui.Home_LevelUP);
		Assert.Equal(0, Application.levelAsked);
		Assert.Equal(5, PlayerPrefs.GetInt("LeveltoUnlock"));
		Scene.Click(scene.ui.Replay_LevelUP);
		Assert.True(scene.ui.LoadingPanel.activeSelf);
		Assert.Equal(1, Application.levelAsked);
	}

	[Fact]
	public void UnlockProgressRules ()
	{
		// With DontRepeate set, loading the scene resets LeveltoUnlock from 5 to 1 and clears the
		// flag.
		PlayerPrefs.SetInt("DontRepeate", 1);
		PlayerPrefs.SetInt("LeveltoUnlock", 5);
		PlayerPrefs.SetInt("LevelNumber", 3);
		GameplayScene scene = GameplayScene.Playing();
		Assert.Equal(1, PlayerPrefs.GetInt("LeveltoUnlock"));
		Assert.Equal(0, PlayerPrefs.GetInt("DontRepeate"));

		// Without the flag the saved 5 survives, and Next from level 3 leaves it at 5 rather than
		// lowering it to 4.
		PlayerPrefs.SetInt("LeveltoUnlock", 5);
		scene = GameplayScene.Playing();
		Assert.Equal(5, PlayerPrefs.GetInt("LeveltoUnlock"));
		Scene.Click(scene.ui.Next_LevelUP);
		Assert.Equal(5, PlayerPrefs.GetInt("LeveltoUnlock"));
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNumber"));
	}

	[Fact]
	public void PickupHoldsTheBusUntilTheStopIsEmpty ()
	{
		GameplayScene scene = GameplayScene.Playing();
		VehicleStandardInput input = GameObject.FindGameObjectWithTag("VehicleManager").GetComponent<VehicleStandardInput>();
		Animator door = scene.bus.BusDoor.GetComponent<Animator>();
		// A forward speed of 5 is set so that the zero asserted after the overlap shows the stop
		// cutting it.
		scene.bus.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
		Scene.Overlap(scene.bus.gameObject, scene.pickPoint.gameObject);
		Assert.Equal(1, input.BrakeValue);
		Assert.True(door.GetBool("DoorOpen"));
		Assert.True(scene.bus.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(0, scene.bus.GetComponent<Rigidbody>().velocity.z);
		// With two passengers, one out keeps the brake on; the second releases it, closes the door
		// and lets the body move, while atstop stays set until the exit message.
		scene.pickPoint.StopPassenger_Out();
		Scene.Overlap(scene.bus.gameObject, scene.pickPoint.gameObject);
		Assert.Equal(1, input.BrakeValue);
		scene.pickPoint.StopPassenger_Out();
		Scene.Overlap(scene.bus.gameObject, scene.pickPoint.gameObject);
		Assert.Equal(0, input.BrakeValue);
		Assert.True(door.GetBool("DoorClose"));
		Assert.False(scene.bus.GetComponent<Rigidbody>().isKinematic);
		Assert.True(scene.bus._BusControllerScript.atstop);
		Scene.Overlap(scene.bus.gameObject, scene.pickPoint.gameObject, "OnTriggerExit");
		Assert.False(scene.bus._BusControllerScript.atstop);
	}

	[Fact]
	public void DropOffHoldsTheBusUntilItIsEmpty ()
	{
		GameplayScene scene = GameplayScene.Playing();
		Scene.Overlap(scene.bus.gameObject, scene.dropPoint);
		Assert.True(scene.ui._BusPauseScript.pause);
		// Until BusEmpty is set the drop-off keeps the bus paused; after it the pause lifts and
		// the door is shut.
		GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().BusEmpty = true;
		Scene.Overlap(scene.bus.gameObject, scene.dropPoint);
		Assert.False(scene.ui._BusPauseScript.pause);
		Assert.False(scene.bus.BusDoor.GetComponent<Animator>().GetBool("DoorOpen"));
	}

	[Fact]
	public void BusStopRules ()
	{
		GameplayScene scene = GameplayScene.Playing();
		// StopPassenger_Out at zero leaves the count at 0 and does not mark the stop empty.
		scene.pickPoint.StopPassenger = 0;
		scene.pickPoint.StopPassenger_Out();
		Assert.Equal(0, scene.pickPoint.StopPassenger);
		Assert.False(scene.pickPoint.StopEmpty);

		// The bus arriving sets BusArrieved, but not once StopEmpty is true.
		Scene.Overlap(scene.bus.gameObject, scene.pickPoint.gameObject);
		Assert.True(scene.pickPoint.BusArrieved);
		scene.pickPoint.StopEmpty = true;
		Scene.Overlap(scene.bus.gameObject, scene.pickPoint.gameObject);
		Assert.False(scene.pickPoint.BusArrieved);
	}

	[Fact]
	public void TrafficVanStopsForWhatIsAheadAndShiftsFromTheLeft ()
	{
		GameplayScene scene = GameplayScene.Playing();
		// The car 8 ahead blocks the ray, so the wheels stay still and the spline follower is
		// paused.
		Assert.False(scene.WheelsTurn());
		Assert.True(scene.van.TrafficVan.moveRef.paused);
		// At (-3,0,0) the car is 3 off the forward ray, beyond its radius of 2, so the ray misses;
		// the van runs again and ends with x below 0.
		scene.obstacle.transform.position = new Vector3(-3, 0, 0);
		Assert.True(scene.WheelsTurn());
		Assert.False(scene.van.TrafficVan.moveRef.paused);
		Assert.True(scene.van.transform.position.x < 0);
	}

	[Fact]
	public void VanRayThatHitsNothingOnItsLayersStopsNothing ()
	{
		GameplayScene scene = new GameplayScene();
		// Layer 3 is outside the van's mask 1 << 8, so the ray skips the car; the layer is changed
		// before the first frame, so the van never sees it blocking.
		scene.obstacle.layer = 3;
		Engine.Frame();
		Scene.Click(scene.controls.SteeringButton);
		Assert.True(scene.WheelsTurn());
		Assert.False(scene.van.TrafficVan.moveRef.paused);
	}
}
