/*
 * Checks menu input, day progression, fades and per-level visuals and sounds through the static
 * Engine. Tests either start the game or walk to a level with StartAt, then drive it with
 * Engine.Wait, Engine.Point and Run commands. Results are read back from the printed log, named
 * scene objects, material values and SceneManager state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void ClickShowsButtonDownAndStartsOneFadeThenTheDay() {
		Game.Start();
		// Both the click and Return are sent, yet only one cursor lock is expected. At 2.9 s the
		// fade is nearly black and the menu is still loaded.
		Run("point Start Button", "click 1", "key Return", "wait 2.9");
		Assert.Equal("buttonDown", Shown("Start Button").renderer.material.mainTexture.name);
		Assert.True(Shown("Static Objects").renderer.material.color.a > 0.9f);
		Assert.Equal(1, Saw("cursor locked"));
		Assert.Equal("MainMenu", Level);
		Run("wait 0.2");
		// By 3.1 s the first level has loaded.
		Assert.Equal("MirrorRoom_Base", Level);
	}

	[Fact]
	public void QuitButtonLightsUpWhilePointedAtAndQuitsOnClick() {
		Game.Start();
		Run("point Quit Button");
		Assert.Equal(Color.yellow, Shown("Quit Button").renderer.material.color);
		// Pointing at nothing restores the button's white color.
		Engine.Point(null);
		Assert.Equal(Color.white, Shown("Quit Button").renderer.material.color);
		Run("point Quit Button", "click");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CursorIsSetAtStartAndAgainATenthOfASecondLater() {
		Game.Start();
		Engine.Wait(0.5f);
		// Each log line starts with a time stamp in seconds. Exactly two cursor lines are
		// expected, 0.1 s apart.
		Assert.Equal(new[] { "[  0.05] cursor hand", "[  0.15] cursor hand" }, Engine.printed.Where(line => line.Contains("cursor")));
	}
}

public class DayTests : GameTest {
	[Fact]
	public void LevelsFollowTheDayAndWrapToTheNext() {
		Game.Start();
		Engine.Step();
		var seen = new List<string>();
		for (int i = 0; i < 7; i++) {
			Scenes.NextScene();
			Engine.Step();
			seen.Add(Level);
		}
		// Starting from MainMenu, the seventh NextScene wraps from EndOfDay back to the first
		// level, and the day count becomes 1.
		Assert.Equal(new[] { "MirrorRoom_Base", "TrainScene", "DateScene", "TrainSceneBack", "MirrorRoom_After", "EndOfDay", "MirrorRoom_Base" }, seen);
		Assert.Equal(1, Scenes.currentDay);
		Scenes.GoToPassOutScene();
		Engine.Step();
		Assert.Equal("PassedOut", Level);
		// After AdvanceToNextDay, one NextScene lands on TrainScene and the day count reads 2.
		Scenes.AdvanceToNextDay();
		Engine.Step();
		Scenes.NextScene();
		Engine.Step();
		Assert.Equal("TrainScene", Level);
		Assert.Equal(2, Scenes.currentDay);
		var window = Shown("Window");
		Scenes.ReloadScene();
		Engine.Step();
		// A reload creates a new Window object rather than keeping the old one.
		Assert.NotSame(window, Shown("Window"));
		// Index 6 in Levels.Names is EndOfDay.
		Scenes.ChangeScene(6);
		Engine.Step();
		Assert.Equal("EndOfDay", Level);
	}

	[Fact]
	public void EachFadeCallTurnsTheFadeAndALoadBringsTheLevelBack() {
		Game.Start();
		var fade = Shown("Static Objects").renderer.material;
		Shown("Static Objects").GetComponent<FadeToBlack>().FadeToB();
		Engine.Wait(1.5f);
		// The alpha rises linearly over 3 s, so at 1.5 s it is 0.5 to two decimals.
		Assert.Equal(0.5f, fade.color.a, 2);
		Engine.Wait(1.5f);
		Assert.Equal(1f, fade.color.a, 2);
		Scenes.NextScene();
		Engine.Wait(3f);
		// A level load brings the alpha back to 0 within 3 s.
		Assert.Equal(0f, fade.color.a);
	}

	[Fact]
	public void TimedLevelFadesAfterItsLengthAndChangesThreeSecondsLater() {
		StartAt("TrainScene");
		Engine.Wait(10.9f);
		Assert.Equal("TrainScene", Level);
		// At 10.9 s the fade is nearly done but the level has not changed. By 11.1 s it has.
		Assert.True(Shown("Static Objects").renderer.material.color.a > 0.9f);
		Engine.Wait(0.2f);
		Assert.Equal("DateScene", Level);
	}
}

public class SightTests : GameTest {
	[Theory]
	[InlineData(20, "Skinny Body", 1.18f)]
	[InlineData(33, "Average Body", 1f)]
	[InlineData(80, "Fat Body", 1.13f)]
	public void MirrorShowsTheBodyOfThePerceivedWeightWidened(int weight, string body, float width) {
		PersistentPlayerStats.PlayerPerceivedWeight = weight;
		StartAt("MirrorRoom_After");
		Engine.Step();
		// Exactly one of the three bodies may exist for a given weight.
		Assert.Equal(new[] { body }, new[] { "Skinny Body", "Average Body", "Fat Body" }.Where(name => Shown(name) != null));
		Assert.Equal(width, Shown(body).transform.localScale.x, 2);
	}

	[Fact]
	public void WindowTextureScrollsEachFrame() {
		StartAt("TrainScene");
		var material = Shown("Window").renderer.material;
		var before = material.mainTextureOffset.x;
		Engine.Wait(0.2f);
		// Over 0.2 s the horizontal offset decreases by 0.1.
		Assert.Equal(before - 0.1f, material.mainTextureOffset.x, 4);
	}

	[Theory]
	[InlineData(30, 1)]
	[InlineData(31, 0)]
	public void TunnelVisionShowsAndFadesInAtActualWeight30OrBelow(int weight, int shown) {
		PersistentPlayerStats.PlayerActualWeight = weight;
		StartAt("TrainScene");
		Engine.Wait(2.1f);
		Assert.Equal(shown == 1, Shown("Tunnel Vision").renderer.enabled);
		Assert.Equal(shown, Saw("tween FadeIn plays"));
		Assert.Equal(shown, Saw("tween FadeLoop plays"));
	}

	[Fact]
	public void RadioAndAlarmClockPlayTheirClips() {
		StartAt("MirrorRoom_Base");
		Run("point Radio", "click", "point Alarm Clock", "click");
		// Each click plays its clip exactly once.
		Assert.Equal(1, Saw("sound song"));
		Assert.Equal(1, Saw("sound alarm from Alarm Clock"));
	}
}
