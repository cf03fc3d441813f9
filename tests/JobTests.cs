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

	static bool Drawn(string content)
	{
		return GUI.controls.Any(c => c.EndsWith(" " + content));
	}

	[Fact]
	public void LevelSelectionLocksLevelsAboveTheSavedOneAndDuckLoads()
	{
		PlayerPrefs.SetInt("Level", 2);
		Game.Load("LevelSelection");
		Game.Frame();
		Assert.True(Drawn("Background") && Drawn("Bird Selection/Crow"));
		Assert.Equal(2, GUI.controls.Count(c => c.EndsWith("Bird Selection/lock")));

		Game.Click(150, 150);
		Assert.True(Drawn("Loading"));
		Assert.Equal("Duck", Application.loadedLevelName);
	}

	[Fact]
	public void LevelRestartedAfterGameOverRunsItsClockAgain()
	{
		Game.Load("Duck");
		Game.Wait(56);
		Assert.True(Drawn("HUD/game-Over"));

		Game.Click(350, 250);
		Game.Wait(7);
		Assert.True(Drawn("00:49"));
	}
}
