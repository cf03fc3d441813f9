/*
 * Drives the game through Game's Load, Frame, Wait, Key and Click, the way the engine would. Each
 * test then checks the drawn GUI control lines, the scene objects and PlayerPrefs. All of this
 * state is static and shared, so each test starts from cleared prefs and sets up what it needs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	public JobTests()
	{
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Matches the content at the end of a control line: "Button (0, 0, 10, 10) Back" matches
	/// Drawn("Back"). The leading space keeps "0/2" from matching "10/2".
	/// </summary>
	static bool Drawn(string content)
	{
		return GUI.controls.Any(c => c.EndsWith(" " + content));
	}

	static string ActiveWaves()
	{
		// Lists the active waves in scene order, for example "Wave2".
		return string.Join(",", GameObject.scene.Where(g => g.activeSelf && g.name.StartsWith("Wave")).Select(g => g.name));
	}

	static Vector3 Position(string name)
	{
		// Find skips inactive objects, so the name of a hidden object gives null here and a
		// NullReferenceException.
		return GameObject.Find(name).transform.position;
	}

	[Fact]
	public void LevelSelectionLocksLevelsAboveTheSavedOneAndDuckLoads()
	{
		PlayerPrefs.SetInt("Level", 2);
		Game.Load("LevelSelection");
		Game.Frame();
		Assert.True(Drawn("Background") && Drawn("Bird Selection/Crow"));
		Assert.Equal(2, GUI.controls.Count(c => c.EndsWith("Bird Selection/lock")));

		// Click coordinates are GUI coordinates on the 800 by 480 screen that Game sets.
		Game.Click(150, 150);
		Assert.True(Drawn("Loading"));
		Assert.Equal("Duck", Application.loadedLevelName);
	}

	[Fact]
	public void LevelRestartedAfterGameOverRunsItsClockAgain()
	{
		Game.Load("Duck");
		// Runs 1792 frames, long enough for the clock to run out.
		Game.Wait(56);
		Assert.True(Drawn("HUD/game-Over"));

		Game.Click(350, 250);
		Game.Wait(7);
		// Seven seconds after the restart the clock shows 00:49, the same as seven seconds after a
		// fresh load, so it started over.
		Assert.True(Drawn("00:49"));
	}

	[Theory]
	[InlineData(450, 100, 2, "Pigeon")]
	[InlineData(300, 300, 3, "Seagull")]
	[InlineData(600, 300, 4, "Crow")]
	public void LevelSelectionLoadsABirdOnlyFromItsLevel(float x, float y, int level, string bird)
	{
		PlayerPrefs.SetInt("Level", level - 1);
		Game.Load("LevelSelection");
		Game.Click(x, y);
		// One level too low, so the click leaves the selection screen in place.
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		PlayerPrefs.SetInt("Level", level);
		Game.Load("LevelSelection");
		Game.Click(x, y);
		Assert.Equal(bird, Application.loadedLevelName);
	}

	[Fact]
	public void LevelStartsOnWaveOneWithTheObjectiveAndTheSoundPref()
	{
		PlayerPrefs.SetString("Sound", "enabled");
		Game.Load("Duck");
		Assert.False(AudioListener.pause);

		PlayerPrefs.SetString("Sound", "muted");
		Game.Load("Pigeon");
		Game.Frame();
		Assert.True(AudioListener.pause);
		Assert.Equal("Wave1", ActiveWaves());
		Assert.Equal(2, GameGUI.TotalBirds);
		// Game.Scene places the Player at (150, 30, 250), so this position comes from the level's
		// scripts when the wave starts.
		Assert.Equal(new Vector3(156, 22, 274), Position("Player"));
		Assert.True(Drawn("HUD/PigonText"));
		Game.Wait(5);
		Assert.False(Drawn("HUD/PigonText"));
	}

	[Fact]
	public void HudClockCountsDownToGameOver()
	{
		Game.Load("Duck");
		Game.Wait(6);
		Assert.True(Drawn("0/2") && Drawn("00:50"));
		Game.Wait(1);
		Assert.True(Drawn("00:49"));

		Game.Wait(50);
		Assert.True(GameGUI.isGameOver && Drawn("HUD/game-Over"));
		Assert.Equal(0, Time.timeScale);
		Game.Key(KeyCode.Escape);
		Assert.False(GameGUI.isPause);
		Game.Click(500, 250);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ScoreAboveFiveMovesToWaveTwoOnce()
	{
		Game.Load("Duck");
		Game.Wait(6);
		PlayerPrefs.SetInt("CurrentScore", 5);
		Game.Frame();
		Assert.Equal("Wave1", ActiveWaves());

		PlayerPrefs.SetInt("CurrentScore", 6);
		Game.Frame();
		Game.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("WavePoints"));
		Assert.Equal("Wave2", ActiveWaves());
		Assert.True(Drawn("0/3"));
		Assert.Equal(new Vector3(170, 26, 252), Position("Player"));
		Assert.Equal(6, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact]
	public void PauseStopsTheClockAndItsScreenResumesRestartsOrLeaves()
	{
		Game.Load("Duck");
		Game.Wait(6);
		Game.Key(KeyCode.Escape);
		Assert.True(Drawn("HUD/Game-Paused"));
		Game.Wait(2);
		Game.Key(KeyCode.Escape);
		Assert.True(Drawn("00:49"));

		Game.Click(750, 40);
		Game.Click(300, 250);
		Assert.False(GameGUI.isPause);

		Game.Click(750, 40);
		Game.Click(420, 250);
		// The restart load runs at the end of the click's frame, and the new scene draws only on
		// this next frame.
		Game.Frame();
		Assert.True(Drawn("HUD/DuckText"));

		Game.Wait(6);
		Game.Click(750, 40);
		Game.Click(550, 250);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelCompleteLoadsTheNextLevelRestartsOrLeaves()
	{
		Game.Load("Duck");
		Game.Wait(6);
		// Setting the flag directly stands in for playing the level to its end.
		GameGUI.isLevelComplete = true;
		Game.Click(300, 250);
		Assert.Equal("Pigeon", Application.loadedLevelName);

		Game.Wait(6);
		GameGUI.isLevelComplete = true;
		Game.Click(420, 250);
		Game.Frame();
		Assert.True(Drawn("HUD/PigonText"));

		Game.Wait(6);
		GameGUI.isLevelComplete = true;
		Game.Click(550, 250);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BirdFliesItsWaypointsAndStopsWhilePaused()
	{
		Game.Load("Duck");
		Game.Frame();
		// One frame moved the bird 1.5625 toward Point1 at z 400, which is 50 units a second at
		// 1/32 s per frame.
		Assert.Equal(new Vector3(150, 40, 301.5625f), Position("Bird"));
		Game.Wait(2);
		// After 64 more frames it has covered 101.5625 of the 100 to Point1, so it has turned
		// toward Point2 and x grows.
		Assert.True(Position("Bird").x > 150);

		GameGUI.isPause = true;
		Vector3 at = Position("Bird");
		Game.Wait(1);
		Assert.Equal(at, Position("Bird"));
	}
}
