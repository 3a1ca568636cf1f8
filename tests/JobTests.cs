/*
 * Drives the game end to end through the Game base class. Each test sets stored preferences or
 * engine statics, opens a scene with Reopen or a level with Race, and then passes text commands to
 * Run: call a method, wait seconds, enter, stay in or exit a trigger, press a key, or move a
 * slider. Results are read back from which named objects are shown, unlocked or active, from
 * static fields on MainMenu, Time, AudioListener and RCC_Settings, and from lines written to the
 * shared output log. Successive waits add up, so the timing checks bracket each event between two
 * waits.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job the game does for the player, from the launch to the image effects.</summary>
public class JobTests : Game
{
	[Fact]
	public void LaunchResetsTheTimeScaleAndOpensTheMenu()
	{
		// Setting the time scale to zero first means the equality after Reopen proves that launch
		// restores normal speed rather than keeping a paused value.
		Time.timeScale = 0;
		Reopen(0);
		Assert.Equal(1, Time.timeScale);
		// Scene 0 hands over to the menu scene within 0.05 seconds.
		Run("wait 0.05");
		Assert.Equal(1, Scene);
		Assert.True(Shown("MainPanel"));
	}

	[Fact]
	public void MenuOpensWithLiveMenuSoundIconsUnlockedWorldsAndBannersWhileTheLevelWaits()
	{
		// Five stored sea levels are enough to unlock Mountain, while Desert stays locked.
		PlayerPrefs.SetInt("levelsSea", 5);
		// A muted listener at launch makes the menu show the SoundOff icon and record soundNo as
		// 0.
		AudioListener.volume = 0;
		Reopen(1);
		Assert.True(Shown("LiveMenu"));
		Assert.True(Shown("SoundOff"));
		Assert.False(Shown("SoundOn"));
		Assert.Equal(0, MainMenu.soundNo);
		Assert.True(Unlocked("Mountain"));
		// The first child of an unlocked world button is hidden; RuleTests shows it active while
		// the world is locked.
		Assert.False(Obj("Mountain").transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Unlocked("Desert"));
		Assert.Equal(new[] { "TopLeft", "TopRight" }, Banners);
		// Even after a full second the game is still in scene 1, because nothing loads until a
		// level is picked.
		Run("wait 1");
		Assert.Equal(1, Scene);
	}

	[Fact]
	public void MenuNavigatesBetweenItsPanels()
	{
		// Opening the mode panel hides LiveMenu, and going back restores both the main panel and
		// LiveMenu.
		Run("call Menu MenuSelection play");
		Assert.False(Shown("MainPanel"));
		Assert.True(Shown("ModePanel"));
		Assert.False(Shown("LiveMenu"));
		Run("call Menu MenuSelection backfrommode");
		Assert.True(Shown("MainPanel"));
		Assert.False(Shown("ModePanel"));
		Assert.True(Shown("LiveMenu"));
		// Picking a world sets myMode and adds the BottomLeft banner, and leaving the level panel
		// removes that banner again.
		Run("call Menu MenuSelection play", "call Menu MenuSelection desert");
		Assert.Equal(MainMenu.mode.Desert, MainMenu.myMode);
		Assert.True(Shown("LevelPanel"));
		Assert.False(Shown("ModePanel"));
		Assert.Contains("BottomLeft", Banners);
		Run("call Menu MenuSelection backfromlevel");
		Assert.True(Shown("ModePanel"));
		Assert.False(Shown("LevelPanel"));
		Assert.DoesNotContain("BottomLeft", Banners);
		// Choosing no closes the settings panel, and choosing yes quits, as
		// LinksOpenStorePagesAndYesQuits checks.
		Run("call Menu MenuSelection setting");
		Assert.True(Shown("SettingsPanel"));
		Run("call Menu MenuSelection no");
		Assert.False(Shown("SettingsPanel"));
	}

	[Fact]
	public void SoundOffInTheMenuStaysOffInPlay()
	{
		// soundon is the toggle pressed while sound is on, so it mutes the game, and the mute
		// carries over into the level.
		Run("call Menu MenuSelection soundon");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("SoundOff"));
		Assert.False(Shown("SoundOn"));
		Race("sea", 1);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, MainMenu.soundNo);
	}

	[Fact]
	public void ControlChoiceRecordsTheCodeAndClosesThePanel()
	{
		// Each choice maps to a controlNo code: steer is 1, tilt is 2 and touch is 3. The panel is
		// reopened on every pass because each choice closes it.
		foreach (var (choice, code) in new[] { ("tilt", 2), ("touch", 3), ("steer", 1) })
		{
			Run("call Menu MenuSelection setting", "call Menu MenuSelection " + choice);
			Assert.Equal(code, MainMenu.controlNo);
			Assert.False(Shown("SettingsPanel"));
		}
	}

	[Fact]
	public void LinksOpenStorePagesAndYesQuits()
	{
		// Opened links are read from the output log, where each entry ends in a newline.
		Run("call Menu MenuSelection rateus", "call Menu MenuSelection more");
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.app\n", output.ToString());
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=Sample+Studio\n", output.ToString());
		Race("sea", 1);
		// Review opens a store page and moves from the review panel to the level-complete panel.
		Run("call GamePlay Review");
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.racinggame\n", output.ToString());
		Assert.False(Shown("ReviewPanel"));
		Assert.True(Shown("LevelComplete"));
		// The 0.1 second wait lets the menu scene load before its buttons are called, and
		// Engine.quit records the quit request.
		Run("call GamePlay Menu", "wait 0.1", "call Menu MenuSelection setting", "call Menu MenuSelection yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelPickShowsTheLoadingScreenAndOpensTheLevelAfterThreeSeconds()
	{
		// Choosing level2 sets levelNo to 2 and shows the loading screen with all four banners.
		Run("call Menu MenuSelection play", "call Menu MenuSelection sea", "call Menu MenuSelection level2");
		Assert.Equal(2, MainMenu.levelNo);
		Assert.True(Shown("LoadingScreen"));
		Assert.False(Shown("LevelPanel"));
		Assert.Equal(new[] { "BottomLeft", "BottomRight", "TopLeft", "TopRight" }, Banners);
		// At 2.95 seconds the menu scene is still loaded, and by 3.05 seconds the level scene is,
		// which brackets the three-second delay.
		Run("wait 2.95");
		Assert.Equal(1, Scene);
		Run("wait 0.1");
		Assert.Equal(2, Scene);
	}

	[Fact]
	public void LevelButtonsFollowStoredProgressAndLockWhenHidden()
	{
		// Three stored sea levels unlock buttons 1 to 3 and leave button 4 locked.
		PlayerPrefs.SetInt("levelsSea", 3);
		Run("call Menu MenuSelection play", "call Menu MenuSelection sea");
		Assert.True(Unlocked("Level1"));
		Assert.True(Unlocked("Level2"));
		Assert.True(Unlocked("Level3"));
		Assert.False(Unlocked("Level4"));
		// Leaving the level panel locks the buttons again.
		Run("call Menu MenuSelection backfromlevel");
		Assert.False(Unlocked("Level2"));
	}

	[Fact]
	public void LevelSetupFollowsWorldAndLevel()
	{
		// Layers lists each terrain layer with its tile size. The menu terrain uses the ground
		// layers, and sea level 1 keeps the same set.
		Assert.Equal("ground1(15, 15) ground2(5, 5) ground3(15, 15) ground4(4, 4)", Layers("MenuTerrain"));
		Race("sea", 1);
		// Sea level 1 activates two formula rivals, the blue sky, green tree textures tinted blue,
		// the Formula car under Player with Camera1 following it, and the sea and shared
		// environments.
		Assert.Equal("FormulaRival1 FormulaRival2", Names(o => o.name.Contains("Rival") && o.activeSelf));
		Assert.Equal("blueSky", RenderSettings.skybox.name);
		var making = Obj("LevelsMaking").GetComponent<LevelsMaking>();
		Assert.Equal("tree1Green", making.tree1.mainTexture.name);
		Assert.Equal("tree2Green", making.tree2.mainTexture.name);
		Assert.Equal(Color.blue, making.tree1.color);
		Assert.Equal("Formula", Names(o => o.transform.parent == Obj("Player").transform && o.activeSelf));
		Assert.Same(Obj("Formula").transform, Obj("Camera1").GetComponent<RCC_Camera>().playerCar);
		Assert.Equal("SeaEnviron SharedEnviron", Names(o => o.name.EndsWith("Environ") && o.activeSelf));
		// Player and Camera1 both start at Spawn1, the spawn whose number matches the level.
		Assert.Equal(Obj("Spawn1").transform.position, Obj("Player").transform.position);
		Assert.Equal(Obj("Spawn1").transform.position, Obj("Camera1").transform.position);
		Assert.Equal("ground1(15, 15) ground2(5, 5) ground3(15, 15) ground4(4, 4)", Layers("Terrain"));
	}

	[Fact]
	public void CountdownStartsTheRivalsAsGoEndsAndThePlayerASecondLater()
	{
		Race("sea", 1);
		var gas = Obj("Gas").GetComponent<RCC_UIController>();
		// This names the active child of Countdown. Because the waits add up, the samples land at
		// 0.5, 1.5, 2.5 and 3.5 seconds, half a second into each step.
		string counting() => Names(o => o.transform.parent == Obj("Countdown").transform && o.activeSelf);
		Run("wait 0.5");
		Assert.Equal("Three", counting());
		Run("wait 1");
		Assert.Equal("Two", counting());
		Run("wait 1");
		Assert.Equal("One", counting());
		Run("wait 1");
		Assert.Equal("Go", counting());
		// Rivals are still held while Go shows and start once it hides at 4.5 seconds. The gas
		// button is enabled a second later, at 5.5 seconds.
		Assert.False(Obj("FormulaRival1").GetComponent<RCC_AICarController>().enabled);
		Run("wait 1");
		Assert.False(Shown("Go"));
		Assert.Equal("FormulaRival1 FormulaRival2", Names(o => o.GetComponent<RCC_AICarController>()?.enabled == true));
		Assert.False(gas.enabled);
		Run("wait 1");
		Assert.True(gas.enabled);
	}

	[Fact]
	public void FinishSlowsThenPausesAndShowsTheReviewPanel()
	{
		Race("sea", 1);
		// The finish line stays hidden until the player passes the checkpoint.
		Run("wait 5");
		Assert.False(Shown("FinishLine"));
		Run("enter Player Checkpoint");
		Assert.True(Shown("FinishLine"));
		// Crossing the finish line halves the time scale, holds the handbrake and detaches the
		// chase camera.
		Run("enter Player FinishLine");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(Obj("Handbrake").GetComponent<RCC_UIController>().pressing);
		Assert.Null(Obj("Camera1").GetComponent<RCC_Camera>().playerCar);
		// The review panel appears between 2.9 and 3.1 seconds after finishing, when the time
		// scale drops to zero and one level-complete interstitial is logged.
		Run("wait 2.9");
		Assert.False(Shown("ReviewPanel"));
		Run("wait 0.2");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("ReviewPanel"));
		Assert.False(Shown("LevelComplete"));
		Assert.Equal(1, Count("ad: levelcomplete interstitial"));
	}

	[Fact]
	public void LevelTimerRunsOutIntoOneLevelFailed()
	{
		Race("sea", 1);
		// The clock for sea level 1 starts at 140, and failure appears between 139 and 140
		// seconds.
		Assert.Equal("140", Obj("LevelTime").GetComponent<Text>().text);
		Run("wait 139");
		Assert.False(Shown("LevelFailed"));
		Run("wait 1");
		Assert.True(Shown("LevelFailed"));
		Assert.Equal("Time has been over.", Obj("Reason").GetComponent<Text>().text);
		// Hiding the panel by hand and then waiting shows that the timeout is not raised again:
		// the panel stays hidden and only one failure interstitial is logged.
		Obj("LevelFailed").SetActive(false);
		Run("wait 2.2");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown("LevelFailed"));
		Assert.Equal(1, Count("ad: level failed interstitial"));
	}

	[Fact]
	public void LevelCompleteStoresTheNextLevel()
	{
		Race("sea", 1);
		Finish();
		// Later turns the review panel into level complete, and stored sea progress becomes 2, the
		// level after the one just finished.
		Run("call GamePlay Later");
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelsSea"));
	}

	[Fact]
	public void PauseMenuPausesResumesRestartsAndLeaves()
	{
		Race("sea", 1);
		// Pause freezes time, shows its panel and logs one interstitial, and Resume restores a
		// time scale of 1.
		Run("call GamePlay Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PausePanel"));
		Assert.Equal(1, Count("ad: Pause interstitial"));
		Run("call GamePlay Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PausePanel"));
		// Restart reloads the level scene, which is counted as its second load, and the finish
		// line is hidden again.
		Run("enter Player Checkpoint", "call GamePlay Restart", "wait 0.05");
		Assert.Equal(2, Count("scene 2 loaded"));
		Assert.False(Shown("FinishLine"));
		// Leaving from the pause menu resets the time scale to 1 and opens the main panel.
		Run("call GamePlay Pause", "call GamePlay Menu", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("MainPanel"));
		Race("sea", 1);
		// Next from sea level 1 returns to the menu scene on the level panel, without the main
		// panel or LiveMenu.
		Run("call GamePlay Next", "wait 0.05");
		Assert.Equal(1, Scene);
		Assert.True(Shown("LevelPanel"));
		Assert.False(Shown("MainPanel"));
		Assert.False(Shown("LiveMenu"));
	}

	[Fact]
	public void CameraChangeCyclesFiveCamerasAndWraps()
	{
		Race("sea", 1);
		// Each call leaves only the next camera active, and after Camera5 it wraps back to
		// Camera1.
		foreach (var expected in new[] { "Camera2", "Camera3", "Camera4", "Camera5", "Camera1" })
		{
			Run("call GamePlay CameraChange");
			Assert.Equal(expected, Names(o => o.GetComponent<Camera>() != null && o.activeSelf));
		}
	}

	[Fact]
	public void SteeringButtonsSetTheFlagsAndSwapButtons()
	{
		Race("sea", 1);
		// A race starts with tilt steering, so the accelerometer is on and the wheel is off.
		var settings = RCC_Settings.instance;
		Assert.False(settings.useSteeringWheelForSteering);
		Assert.True(settings.useAccelerometerForSteering);
		// Each mode sets the two steering flags and shows the button for the next mode in the
		// cycle steer, touch, tilt. Tilt is passed with a capital letter.
		foreach (var (mode, wheel, tilt, next) in new[] { ("steer", true, false, "TouchButton"), ("touch", false, false, "TiltButton"), ("Tilt", false, true, "SteerButton") })
		{
			Run("call Controls " + mode);
			Assert.Equal(wheel, settings.useSteeringWheelForSteering);
			Assert.Equal(tilt, settings.useAccelerometerForSteering);
			Assert.Equal(next, Names(o => o.name.EndsWith("Button") && o.activeSelf));
		}
	}

	[Fact]
	public void AdsFollowThePausePanelAndTheFailAndMenuBannersLeaveInPlay()
	{
		Race("sea", 1);
		// No banners show during a race. Pausing shows three of them, all except BottomLeft, and
		// resuming clears them.
		Assert.Empty(Banners);
		Run("call GamePlay Pause");
		Assert.Equal(new[] { "BottomRight", "TopLeft", "TopRight" }, Banners);
		Run("call GamePlay Resume");
		Assert.Empty(Banners);
		// A fail trigger logs one failure interstitial within half a second.
		Run("enter Player FailZone", "wait 0.5");
		Assert.Equal(1, Count("ad: level failed interstitial"));
	}

	[Fact]
	public void StoryIsTypedThenClosed()
	{
		const string story = "Beat the rivals to the finish line!";
		Race("sea", 1);
		var text = Obj("StoryText").GetComponent<Text>();
		Run("wait 1");
		// One second in, 8 to 10 characters have been typed, and they form the start of the story.
		// The range allows for frame timing.
		Assert.InRange(text.text.Length, 8, 10);
		Assert.StartsWith(text.text, story);
		// By four seconds the whole story shows while the music is still off, and two seconds
		// later the panel closes and the music starts.
		Run("wait 3");
		Assert.Equal(story, text.text);
		Assert.True(Shown("StoryPanel"));
		Assert.False(Shown("Music"));
		Run("wait 2");
		Assert.False(Shown("StoryPanel"));
		Assert.True(Shown("Music"));
		// After a restart, closePanel shuts the story at once, stops the typewriter sound and
		// starts the music.
		Run("call GamePlay Restart", "wait 0.05", "call StoryPanel closePanel");
		Assert.False(Shown("StoryPanel"));
		Assert.False(Shown("TypewriterSound"));
		Assert.True(Shown("Music"));
	}

	[Fact]
	public void AudioPausesWhileThePausePanelIsShown()
	{
		Race("sea", 1);
		Run("call GamePlay Pause");
		// Pause and Resume switch the global AudioListener.pause on and off.
		Assert.True(AudioListener.pause);
		Run("call GamePlay Resume");
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void KeyRReloadsTheLevel()
	{
		Race("sea", 1);
		// Pressing R reloads the level mid-race: the scene load count reaches 2, the finish line
		// hides and the countdown restarts on Three.
		Run("wait 5", "enter Player Checkpoint", "key R", "wait 0.05");
		Assert.Equal(2, Count("scene 2 loaded"));
		Assert.False(Shown("FinishLine"));
		Assert.True(Shown("Three"));
	}

	[Fact]
	public void DecorationsSpinSplashAndTakeTheSlidersColour()
	{
		// Red at 0.5 and blue at 0.25, with green untouched, give the picker colour (0.5, 0,
		// 0.25).
		Run("slide RedSlider 0.5", "slide BlueSlider 0.25", "wait 0.05");
		Assert.Equal(new Color(0.5f, 0, 0.25f), Obj("ColorPicker").GetComponent<ColorPickerBySliders>().color);
		Race("sea", 1);
		Run("wait 1");
		var rotation = Obj("Checkpoint").transform.rotation;
		// A quaternion for an angle θ about y has y = sin(θ/2), so with x and z at zero, sin 21°
		// checks a 42-degree turn about y, to four places.
		Assert.Equal(0, rotation.x);
		Assert.Equal(0, rotation.z);
		Assert.Equal(MathF.Sin(21 * MathF.PI / 180), rotation.y, 4);
		// Staying in the water shows the splash, and exiting hides it.
		Run("stay Player Water");
		Assert.True(Shown("Splash"));
		Run("exit Player Water");
		Assert.False(Shown("Splash"));
	}

	[Fact]
	public void ImageEffectsDrawThroughTheirMaterials()
	{
		Race("sea", 1);
		// Camera2 draws its frame through the SepiaToneEffect material, from a source that has no
		// material.
		Run("call GamePlay CameraChange", "wait 0.05");
		var sepia = Obj("Camera2").GetComponent<Camera>().frame;
		Assert.Equal("SepiaToneEffect", sepia.material.name);
		Assert.Null(sepia.source.material);
		foreach (var (camera, radius) in new[] { ("Camera3", 0.3f), ("Camera4", 0.4f) })
		{
			// Camera3 and Camera4 share angle 50 and centre (0.5, 0.5) and differ only in radius,
			// 0.3 and 0.4.
			Run("call GamePlay CameraChange", "wait 0.05");
			var frame = Obj(camera).GetComponent<Camera>().frame;
			Assert.Equal(50f, frame.material.properties["angle"]);
			Assert.Equal(new Vector2(0.5f, 0.5f), frame.material.properties["center"]);
			Assert.Equal(new Vector2(radius, radius), frame.material.properties["radius"]);
		}
	}
}
