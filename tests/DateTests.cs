/*
 * Tests the date level end to end through the static Engine. Each test reaches a level with
 * StartAt, advances time with Engine.Wait or scripted commands, and then checks the printed log,
 * the scene's objects and PersistentPlayerStats. Said and Foods read that shared state, and
 * GameTest resets it before each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DateTests : GameTest {
	static string[] Said() {
		// Split('"')[1] keeps the text between the first two quotes, so a line containing Speech:
		// "Hm." yields Hm.
		return Engine.printed.Where(line => line.Contains("Speech: ")).Select(line => line.Split('"')[1]).ToArray();
	}

	static int Foods() {
		// Unity names instantiated copies with a "(Clone)" suffix, so this counts only spawned
		// food, not the prefabs.
		return Engine.scene.Count(g => g.name.EndsWith("(Clone)"));
	}

	[Fact]
	public void PhasesSpeakInTurnAndTheLastOneEndsTheDate() {
		StartAt("DateScene");
		// Thirty-two seconds is long enough for all five lines, and afterwards the level has moved
		// on.
		Engine.Wait(32f);
		var said = Said();
		Assert.Equal(new[] { "Hi! You must be my date.", "Here comes the food. Enjoy!", "You look well tonight.", "Are you done? Let me get the bill." }, said.Take(4));
		// The fifth line may be either of two variants, so only membership is checked.
		Assert.Contains(said[4], new[] { "You hardly ate. Are you all right?", "You hardly ate. Are you feeling ill?" });
		// At the default perceived weight of 50, no thought is printed.
		Assert.Equal(0, Saw("Thought: "));
		Assert.Equal("TrainSceneBack", Level);
	}

	[Fact]
	public void FoodUnderThePointerIsHighlightedAndEatenAndTheShareEatenSetsTheWeights() {
		// Perceived 45 changes the compliment in the third line.
		PersistentPlayerStats.PlayerPerceivedWeight = 45;
		PersistentPlayerStats.NpcPerceivedWeight = 49;
		StartAt("DateScene");
		Engine.Wait(6.2f);
		Assert.Equal(2, Foods());
		var food = Engine.scene.First(g => g.name.EndsWith("(Clone)"));
		Engine.Point(food);
		Assert.Equal(Color.yellow, food.renderer.material.color);
		Run("click");
		Assert.Equal(1, Foods());
		Engine.Wait(18f);
		Assert.Equal(0, Foods());
		// Starting from GameTest's 50, eating one of the two foods leaves an actual weight of 48.
		Assert.Equal(48, PersistentPlayerStats.PlayerActualWeight);
		Assert.Equal(49, PersistentPlayerStats.NpcPerceivedWeight);
		// Skip(2) drops the greeting and the food line. Eating gives the "liked" reply instead of
		// "hardly ate".
		Assert.Equal(new[] { "Have you lost weight?", "Are you done? Let me get the bill.", "Glad you liked the food!" }, Said().Skip(2));
	}

	[Fact]
	public void ThoughtsComeOnlyBelowPerceivedWeight50() {
		// Builds a lone Npc and phase without loading any scene.
		var npc = new GameObject("Date").AddComponent<Npc>();
		npc.speechText = new GameObject("Speech").AddComponent<TextMesh>();
		npc.thoughtText = new GameObject("Thought").AddComponent<TextMesh>();
		var phase = new DialoguePhase { speaker = npc, thoughts = { "Not again." } };
		phase.dialogueLines.Add(new Dialogue { text = "Hm." });
		foreach (var weight in new[] { 50, 0 }) {
			PersistentPlayerStats.PlayerPerceivedWeight = weight;
			for (int i = 0; i < 40; i++) phase.Play(new Scenario());
			// The printed log is not cleared between iterations, so 50 must run first for its zero
			// count to mean anything.
			Assert.Equal(weight == 0, Saw("Thought: \"Not again.\"") > 0);
		}
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(2, 2)]
	[InlineData(3, 4)]
	[InlineData(4, 12)]
	[InlineData(5, 16)]
	[InlineData(6, 36)]
	[InlineData(7, 81)]
	public void NumberKeysSetThePerceivedWeightAndThePlateHasItsCount(int key, int count) {
		StartAt("DateScene");
		Run("key Alpha" + key);
		Assert.Equal(count, Foods());
		// Each key leaves the default actual weight of 50 at 43.
		Assert.Equal(43, PersistentPlayerStats.PlayerActualWeight);
	}

	[Theory]
	[InlineData(17, "PassedOut")]
	[InlineData(18, "DateScene")]
	public void LeavingTheFoodAtActualWeight10OrBelowPassesOut(int weight, string level) {
		PersistentPlayerStats.PlayerActualWeight = weight;
		StartAt("DateScene");
		// The short wait lets any level change take effect before Level is read.
		Run("key Alpha1", "wait 0.05");
		Assert.Equal(level, Level);
	}

	[Theory]
	[InlineData(0, "First Text 2", 6.1f)]
	[InlineData(1, "Second Text 2", 6.1f)]
	[InlineData(2, "Close Button", 8.1f)]
	public void PassingOutPlaysTheSequenceOfItsCountThenTheNextDay(int count, string last, float seconds) {
		PersistentPlayerStats.timesPassedOut = count;
		PersistentPlayerStats.PlayerActualWeight = 5;
		StartAt("MirrorRoom_Base");
		Scenes.GoToPassOutScene();
		Engine.Step();
		// The last element must still be hidden 0.2 s before its time. The weight stays 5 until
		// the sequence completes.
		Engine.Wait(seconds - 0.2f);
		Assert.Null(Shown(last));
		Assert.Equal(5, PersistentPlayerStats.PlayerActualWeight);
		Engine.Wait(0.2f);
		// The siren plays only on the third pass out, when count is 2.
		Assert.Equal(count == 2 ? 1 : 0, Saw("sound siren"));
		// Completing the sequence raises the weight from 5 to 15 and counts one more pass out.
		Assert.Equal(15, PersistentPlayerStats.PlayerActualWeight);
		Assert.Equal(count + 1, PersistentPlayerStats.timesPassedOut);
		Run("point " + last, "click", "wait 0.1");
		Assert.Equal("MirrorRoom_Base", Level);
		Assert.Equal(1, Scenes.currentDay);
	}
}
