/*
 * Drives the main menu scene by simulated clicks, key presses and frames, then checks panel
 * visibility, saved preferences, requested URLs, quit and level requests, and ad counters. Each
 * test gets a new scene, and the Fresh base resets shared static state first. Ad and loading
 * checks depend on frame counts advancing the scene's timed behaviour.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Fresh
{
	/// <summary>
	/// In C#, this field initializer builds the scene before the Fresh base constructor runs its
	/// reset, and the constructor's frame runs after both.
	/// </summary>
	readonly MenuScene scene = new MenuScene();
	MainManueController menu { get { return scene.menu; } }

	public MenuTests () { Engine.Frame(); }

	[Fact]
	public void PlayOpensModeSelection ()
	{
		Scene.Click(menu.PlayButton);
		Assert.False(menu.MainMenuePanel.activeSelf);
		Assert.True(menu.Mode_SlectionPanel.activeSelf);
	}

	[Fact]
	public void ExitPromptShowsHidesAndQuits ()
	{
		Scene.Click(menu.ExitButton);
		Assert.True(menu.ExitWindow.activeSelf);
		Scene.Click(menu.NoBUtton);
		Assert.False(menu.ExitWindow.activeSelf);
		// Holding escape for one frame reopens the exit prompt; clearing it afterwards keeps the
		// key from still reading as held in later frames.
		Input.held.Add("escape");
		Engine.Frame();
		Assert.True(menu.ExitWindow.activeSelf);
		Input.held.Clear();
		Scene.Click(menu.YesButton);
		Assert.False(menu.ExitWindow.activeSelf);
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void StoreButtonsOpenTheirPages ()
	{
		Scene.Click(menu.MoreGamesButton);
		Assert.Contains("store/apps/developer?id=", Application.urlOpened);
		Scene.Click(menu.RateUsButton);
		Assert.Contains("store/apps/details?id=", Application.urlOpened);
	}

	[Fact]
	public void TotalCashShowsOnBothMenus ()
	{
		ScoreController.totalScore = 1200;
		Scene.Click(menu.PlayButton);
		Engine.Frame();
		Assert.Equal("1200", menu.TotalCashLabel.text);
		Assert.Equal("1200", scene.modes._TotalCashLabel.text);
	}

	[Fact]
	public void ModeSelectionCareerBackAndFreeRide ()
	{
		Scene.Click(menu.PlayButton);
		Scene.Click(scene.modes.CareerStartButton);
		Assert.True(menu.LevelSelectionPanel.activeSelf);
		Assert.False(menu.Mode_SlectionPanel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("MOdeSlection"));

		// Career start hid this panel, so it is shown again before Back is pressed.
		menu.Mode_SlectionPanel.SetActive(true);
		Scene.Click(scene.modes.BackToMainButton);
		Assert.True(menu.MainMenuePanel.activeSelf);
		Assert.False(menu.Mode_SlectionPanel.activeSelf);

		Scene.Click(scene.modes.FreeRideButton);
		Assert.Equal(0, PlayerPrefs.GetInt("MOdeSlection"));
		Assert.Equal(15, PlayerPrefs.GetInt("LevelNumber"));
		Assert.True(scene.loading.gameObject.activeSelf);
		Assert.Equal(1, Application.levelAsked);
	}

	[Fact]
	public void LoadingSliderFollowsTheLoadToOne ()
	{
		scene.loading.gameObject.SetActive(true);
		Engine.Frame(3);
		// After three frames the slider is partway, between 0.1 and 0.9; after six frames in total
		// it reaches exactly 1.
		Assert.InRange(scene.loading._SliderValue.value, 0.1f, 0.9f);
		Engine.Frame(3);
		Assert.Equal(1, scene.loading._SliderValue.value);
	}

	[Fact]
	public void MenusAndGameplayAskForAds ()
	{
		// The interstitial count goes from 2 after Play to 3 after a failed level and 30 frames,
		// then to 4 after a level up and 110 frames.
		Assert.Equal(1, admobe.bannerView.shown);
		Scene.Click(menu.PlayButton);
		Assert.Equal(2, admobe.interstitial.shown);

		GameplayScene game = GameplayScene.Playing();
		Scene.Click(game.ui.PauseButton);
		Assert.Equal(1, UnityEngine.Advertisements.Advertisement.shown);
		Scene.Click(game.ui.Resume_pause);
		game.ui.LevelFail();
		Engine.Frame(30);
		Assert.Equal(3, admobe.interstitial.shown);
		game = GameplayScene.Playing();
		game.ui.LevelUP();
		Engine.Frame(110);
		Assert.Equal(4, admobe.interstitial.shown);
	}

	[Fact]
	public void NoAdsWhereNoAdsIsOne ()
	{
		// With "No Ads" set to 1, the interstitial count stays at 1 through Play and a failed
		// level.
		PlayerPrefs.SetInt("No Ads", 1);
		Scene.Click(menu.PlayButton);
		Assert.Equal(1, admobe.interstitial.shown);
		GameplayScene game = GameplayScene.Playing();
		game.ui.LevelFail();
		Engine.Frame(30);
		Assert.Equal(1, admobe.interstitial.shown);
	}

	[Fact]
	public void ButtonsAreToldApartByName ()
	{
		// Click handlers choose their action by the GameObject's name, and an unknown name changes
		// nothing.
		scene.modes.MyClik(new GameObject("CareerStartButton"));
		Assert.True(menu.LevelSelectionPanel.activeSelf);
		menu.Myclick(new GameObject("Unnamed"));
		Assert.False(menu.ExitWindow.activeSelf);
		Assert.Null(Application.urlOpened);
	}
}
