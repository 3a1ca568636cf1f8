/*
 * Checks the edge cases behind the jobs. These cover how menu input is normalised, the
 * stored-level counts that unlock worlds and buttons, the setup for each world as a data-driven
 * theory, the ways a race is lost, that stored progress only rises, and that the Removeads
 * preference silences ad calls.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on, related cases grouped.</summary>
public class RuleTests : Game
{
	[Fact]
	public void MenuInputIsTrimmedAndLowercasedAndUnknownInputOnlyClicks()
	{
		// An unknown choice plays the click sound and leaves the panels as they were.
		Run("call Menu MenuSelection xyz");
		Assert.True(Obj("Menu").GetComponent<AudioSource>().isPlaying);
		Assert.True(Shown("MainPanel"));
		Assert.False(Shown("ModePanel"));
		// Padding and case are ignored, so " Play " and "MOUNTAIN" still work.
		Run("call Menu MenuSelection  Play ", "call Menu MenuSelection MOUNTAIN");
		Assert.True(Shown("LevelPanel"));
		Assert.Equal(MainMenu.mode.Mountain, MainMenu.myMode);
	}

	[Fact]
	public void WorldsUnlockAndNextOpensTheModePanelFromFiveStoredLevels()
	{
		// Four sea levels are one short of unlocking Mountain, so its first child stays active.
		PlayerPrefs.SetInt("levelsSea", 4);
		PlayerPrefs.SetInt("levelsDesert", 5);
		Reopen(1);
		Assert.False(Unlocked("Mountain"));
		Assert.True(Obj("Mountain").transform.GetChild(0).gameObject.activeSelf);
		// With five desert levels stored, Next after desert level 4 opens the mode panel rather
		// than the level panel.
		Race("desert", 4);
		Run("call GamePlay Next", "wait 0.05");
		Assert.True(Shown("ModePanel"));
		Assert.False(Shown("LevelPanel"));
		Assert.False(Shown("MainPanel"));
	}

	[Fact]
	public void LevelButtonsReadOnlyTheChosenWorldAndAnUnsetKeyUnlocksNone()
	{
		// Sea progress does not carry over to stadiam, whose unset key leaves only Level1 open.
		PlayerPrefs.SetInt("levelsSea", 4);
		Run("call Menu MenuSelection play", "call Menu MenuSelection stadiam");
		Assert.True(Unlocked("Level1"));
		Assert.False(Unlocked("Level2"));
	}

	[Theory]
	[InlineData("Mountain", 2, "CarRival1 CarRival2", "Car1", "snowSky", "tree1Snow", "snow", "174")]
	[InlineData("Desert", 3, "FormulaRival0 FormulaRival1 FormulaRival2 FormulaRival3", "Formula", "desertSky", "tree1Green", "ground", "153")]
	[InlineData("Stadiam", 4, "CarRival0 CarRival1 CarRival2 CarRival3", "Car2", "blueSky", "tree1Green", "ground", "230")]
	public void LevelPicksRivalsCarSceneryAndTime(string world, int level, string rivals, string car, string sky, string tree, string ground, string seconds)
	{
		// Each row fixes the world, level, rivals, car, sky, tree texture, ground layer prefix and
		// time limit. The spawn follows the level number, and only Mountain adds SharedEnviron.
		Race(world, level);
		Assert.Equal(rivals, Names(o => o.name.Contains("Rival") && o.activeSelf));
		Assert.Equal(car, Names(o => o.transform.parent == Obj("Player").transform && o.activeSelf));
		Assert.Same(Obj(car).transform, Obj("Camera1").GetComponent<RCC_Camera>().playerCar);
		Assert.Equal(sky, RenderSettings.skybox.name);
		Assert.Equal(tree, Obj("LevelsMaking").GetComponent<LevelsMaking>().tree1.mainTexture.name);
		Assert.Equal(world + "Environ" + (world == "Mountain" ? " SharedEnviron" : ""), Names(o => o.name.EndsWith("Environ") && o.activeSelf));
		Assert.Equal(Obj("Spawn" + level).transform.position, Obj("Player").transform.position);
		Assert.Equal(ground + "1(15, 15) " + ground + "2(5, 5) " + ground + "3(15, 15) " + ground + "4(4, 4)", Layers("Terrain"));
		Assert.Equal(seconds, Obj("LevelTime").GetComponent<Text>().text);
		// After 4.1 seconds the Go step is past, and the listed rivals are driving.
		Run("wait 4.1");
		Assert.Equal(rivals, Names(o => o.GetComponent<RCC_AICarController>()?.enabled == true));
	}

	[Fact]
	public void ARivalThroughFirstOrAFailTriggerShowsLevelFailed()
	{
		Race("sea", 2);
		// When a rival crosses first, the player's own finish ends in level failed after 3.1
		// seconds.
		Run("wait 5", "enter Player Checkpoint", "enter CarRival1 FinishLine", "enter Player FinishLine", "wait 3.1");
		Assert.True(Shown("LevelFailed"));
		Assert.False(Shown("LevelComplete"));
		// The fail trigger's panel appears between 0.45 and 0.55 seconds, with time stopped.
		Run("call GamePlay Restart", "wait 0.05", "enter Player FailZone", "wait 0.45");
		Assert.False(Shown("LevelFailed"));
		Run("wait 0.1");
		Assert.True(Shown("LevelFailed"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteRaisesOnlyItsOwnWorldAndNeverLowers()
	{
		// Finishing Mountain 2 stores 3 for Mountain only and shows level complete without the
		// review panel.
		PlayerPrefs.SetInt("levelsSea", 4);
		Race("Mountain", 2);
		Finish();
		Assert.True(Shown("LevelComplete"));
		Assert.False(Shown("ReviewPanel"));
		Assert.Equal(3, PlayerPrefs.GetInt("levelsMountain"));
		Run("call GamePlay Menu", "wait 0.1");
		Race("sea", 2);
		// Completing sea 2 would store 3, but the stored 4 is kept.
		Run("call GamePlay Later");
		Assert.Equal(4, PlayerPrefs.GetInt("levelsSea"));
		Assert.Equal(3, PlayerPrefs.GetInt("levelsMountain"));
	}

	[Fact]
	public void RemoveadsStopsEveryAdCall()
	{
		// The log is cleared so that only ad lines from this run count. With Removeads set,
		// pausing, failing, finishing and the menu log none.
		PlayerPrefs.SetInt("Removeads", 1);
		output.GetStringBuilder().Clear();
		Reopen(1);
		Race("sea", 1);
		Run("call GamePlay Pause", "call GamePlay Resume", "enter Player FailZone", "wait 0.6", "call GamePlay Restart");
		Finish();
		Run("call GamePlay Later", "call GamePlay Next", "wait 0.05", "call Menu MenuSelection backfromlevel");
		Assert.Equal(0, Count("ad:"));
	}
}
