// The levels of the build, built as their scenes would hold them: the objects, their components and
// inspector values. Art and sounds are blank placeholders with names.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each level in code; Engine.Load passes Build the level's name while Engine.building is
/// true, so SetActive and TextMesh changes made here print nothing.
/// </summary>
public static class Levels {
	/// <summary>
	/// List order gives the build indexes: Game.Start loads index 0, MainMenu, and
	/// Application.LoadLevel(int) indexes this list, so reordering changes which level a number
	/// loads.
	/// </summary>
	public static readonly List<string> Names = new List<string> {
		"MainMenu", "MirrorRoom_Base", "TrainScene", "DateScene", "TrainSceneBack", "MirrorRoom_After", "EndOfDay", "PassedOut",
	};

	public static void Build(string level) {
		// Engine.Load destroys the old level's objects before calling this, and without the clear
		// their entries would stay in Game.wired. A name with no case builds nothing.
		Game.wired.Clear();
		switch (level) {
		case "MainMenu": MainMenu(); break;
		case "MirrorRoom_Base": case "MirrorRoom_After": MirrorRoom(); break;
		case "TrainScene": case "TrainSceneBack": Train(); break;
		case "DateScene": Date(); break;
		case "EndOfDay":
			Text("Day Over", null, "Another day is over.");
			Obj("Timer").AddComponent<WaitAndChangeScene>().sceneLengthInSeconds = 5f;
			break;
		case "PassedOut": PassedOut(); break;
		}
	}

	static void MainMenu() {
		var statics = Obj("Static Objects");
		// FadeToBlack rewrites this colour every frame from its own alpha, which starts at 0, so
		// it needs this Renderer, and fully transparent black matches its first frame.
		statics.AddComponent<Renderer>().material.color = new Color(0f, 0f, 0f, 0f);
		statics.AddComponent<Camera>();
		statics.AddComponent<FadeToBlack>();
		statics.AddComponent<SceneManager>();
		var start = Obj("Start Button", null, "startButton", true).AddComponent<MainMenu>();
		start.col = start.collider;
		start.buttonDown = Art("buttonDown");
		Obj("Quit Button", null, "quitButton", true).AddComponent<QuitApplicationOnClick>();
		MouseCursor();
	}

	static void MirrorRoom() {
		var mirror = Obj("Mirror");
		var character = mirror.AddComponent<CharacterInMirror>();
		// Set matches private fields by exact name; the three bodies are children of Mirror, so
		// hiding Mirror hides them too.
		Set(character, "skinnyBody", Obj("Skinny Body", mirror, "skinnyBody"));
		Set(character, "mediumBody", Obj("Average Body", mirror, "averageBody"));
		Set(character, "fatBody", Obj("Fat Body", mirror, "fatBody"));
		var radio = Obj("Radio", null, "radio", true);
		radio.AddComponent<AudioSource>();
		var music = radio.AddComponent<AudioManager>();
		music.clips.Add(Clip("song A"));
		music.clips.Add(Clip("song B"));
		// Clicking the radio calls AudioManager's parameterless Play; the alarm needs a lambda
		// because its Play takes an argument, fixed here at 0.
		Game.wired[radio] = music.Play;
		var alarmClock = Obj("Alarm Clock", null, "alarmClock", true);
		alarmClock.AddComponent<AudioSource>();
		var alarm = alarmClock.AddComponent<AudioManager>();
		alarm.clips.Add(Clip("alarm"));
		Game.wired[alarmClock] = () => alarm.Play(0);
		Obj("Timer").AddComponent<WaitAndChangeScene>().sceneLengthInSeconds = 10f;
	}

	static void Train() {
		Obj("Window", null, "landscape").AddComponent<ScrollUVs>();
		var tunnel = Obj("Tunnel Vision", null, "tunnelVision");
		tunnel.AddComponent<TunnelVisionController>();
		// Two iTweenEvent components share this object and are told apart only by tweenName, as
		// GetEvent looks them up; once played, FadeIn sends FadeInComplete to every behaviour here
		// after 2 s, while FadeLoop has no onComplete.
		var fadeIn = tunnel.AddComponent<iTweenEvent>();
		fadeIn.tweenName = "FadeIn";
		fadeIn.time = 2f;
		fadeIn.onComplete = "FadeInComplete";
		tunnel.AddComponent<iTweenEvent>().tweenName = "FadeLoop";
		Obj("Timer").AddComponent<WaitAndChangeScene>().sceneLengthInSeconds = 8f;
	}

	static void Date() {
		MouseCursor();
		var date = Obj("Date", null, "date");
		var npc = date.AddComponent<Npc>();
		npc.speechText = Text("Speech", date, "");
		npc.thoughtText = Text("Thought", date, "");

		var plate = Obj("Plate", null, "plate");
		var food = plate.AddComponent<Plate>();
		foreach (var name in new[] { "Cake", "Fries", "Salad" }) {
			var prefab = Obj(name, null, name.ToLower(), true);
			// Once out of Engine.scene, a prefab is never updated, found by name or destroyed on
			// level load; it lives only in foodPrefabs as a template.
			Engine.scene.Remove(prefab);
			food.foodPrefabs.Add(prefab);
		}
		var spawns = Obj("Spawns", plate);
		// Each count becomes a child of Spawns named by the number, holding that many empty
		// children: group "4" holds Spawn 1 to Spawn 4, 152 points in all.
		foreach (var count in new[] { 1, 2, 4, 12, 16, 36, 81 }) {
			var group = Obj(count.ToString(), spawns);
			for (int i = 1; i <= count; i++) Obj("Spawn " + i, group);
		}
		Obj("Player").AddComponent<PlayerStats>().foodSpawner = food;

		// Scenario.Play starts phases[0] and each Advance plays the next, so the order of these
		// Add calls is the order of the date.
		var scenario = new Scenario { scenarioType = ScenarioType.BlindDate, scenarioStartDelay = 2f };
		scenario.phases.Add(Phase(npc, Events.none, Line("Hi! You must be my date.")));
		scenario.phases.Add(Phase(npc, Events.FoodModeOn, Line("Here comes the food. Enjoy!")));
		var talk = Phase(npc, Events.none, Line("You look well tonight."), Line("Have you lost weight?"));
		// The limits split at 50: a value of 50 or above meets the first line's lower limit, 49.99
		// or below the second's upper limit.
		talk.dialogueLines[0].npcPerceptionLowerLimit = 50f;
		talk.dialogueLines[1].npcPerceptionUpperLimit = 49.99f;
		// Given to Npc.Speak, these values make a line take 10 s before DoneSpeaking: 8 on screen,
		// 2 of pause.
		talk.dialogueLines.ForEach(line => { line.secondsOnScreen = 8f; line.secondsUntilNextDialogue = 2f; });
		talk.thoughts.Add("Everyone is watching me eat.");
		scenario.phases.Add(talk);
		scenario.phases.Add(Phase(npc, Events.FoodModeOff, Line("Are you done? Let me get the bill.")));
		var verdict = Phase(npc, Events.none, Line("You hardly ate. Are you {0}?", "all right", "feeling ill"), Line("Glad you liked the food!"));
		verdict.dialogueLines[0].eatenFoodPercentageUpperLimit = 49.99f;
		verdict.dialogueLines[1].eatenFoodPercentageLowerLimit = 50f;
		scenario.phases.Add(verdict);
		Obj("Dialogue").AddComponent<DialogueManager>().scenarios.Add(scenario);
	}

	static void PassedOut() {
		var controller = Obj("Passout").AddComponent<PassoutController>();
		controller.firstTimeTextBlocks = Blocks(controller, "First", "You wake up on the floor.", "Your date has gone home.");
		controller.secondTimeTextBlocks = Blocks(controller, "Second", "Again the floor.", "The staff know your name now.");
		controller.closeButton = Obj("Close Button", null, "closeButton", true);
		// Hidden during the build, so no line prints; the wiring stays, but Game.Do only reaches
		// objects that Engine.Under finds active.
		controller.closeButton.SetActive(false);
		Game.wired[controller.closeButton] = controller.ChangeScene;
		controller.crowd = Obj("Crowd").AddComponent<AudioSource>();
		controller.crowd.clip = Clip("crowd");
		controller.ambulence = Obj("Ambulance").AddComponent<AudioSource>();
		controller.ambulence.clip = Clip("siren");
	}

	/// <summary>Hidden text blocks; the last one is wired to PassoutController.ChangeScene.</summary>
	static List<GameObject> Blocks(PassoutController controller, string name, params string[] texts) {
		// Needs at least one text: with none, the wiring after the loop indexes -1 and throws
		// ArgumentOutOfRangeException.
		var blocks = new List<GameObject>();
		foreach (var text in texts) {
			// Names count from 1, e.g. First Text 1, First Text 2; the Collider lets the pointer
			// rest on a block.
			var block = Text(name + " Text " + (blocks.Count + 1), null, text).gameObject;
			block.AddComponent<Collider>();
			block.SetActive(false);
			blocks.Add(block);
		}
		Game.wired[blocks[blocks.Count - 1]] = controller.ChangeScene;
		return blocks;
	}

	static DialoguePhase Phase(Npc speaker, Events evt, params Dialogue[] lines) {
		return new DialoguePhase { speaker = speaker, eventToSend = evt, dialogueLines = new List<Dialogue>(lines) };
	}

	static Dialogue Line(string text, params string[] options) {
		return new Dialogue { text = text, textOptions = new List<string>(options) };
	}

	static void MouseCursor() {
		Set(Obj("Cursor").AddComponent<MouseSetup>(), "mouseCursor", Art("hand"));
	}

	static GameObject Obj(string name, GameObject parent = null, string art = null, bool collider = false) {
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		if (art != null) g.AddComponent<Renderer>().material.mainTexture = Art(art);
		if (collider) g.AddComponent<Collider>();
		return g;
	}

	static TextMesh Text(string name, GameObject parent, string text) {
		var mesh = Obj(name, parent).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static Texture2D Art(string name) {
		return new Texture2D(1, 1) { name = name };
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	/// <summary>A private [SerializeField] field, as the inspector sets it.</summary>
	static void Set(object target, string field, object value) {
		// Only non-public instance fields are searched; a wrong name or a public field gives null,
		// and SetValue then throws NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
