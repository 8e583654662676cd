/*
 * Runs the game's scripts through the engine's frame loop, one xunit fact per behaviour. Each fact
 * builds the objects that a scene would hold, then presses keys, clicks, sends messages or runs
 * frames of given seconds. It then checks texts, animator flags, active states, the loaded level's
 * name and the console output. The constructor starts each fact in an empty level with normal time
 * and its own output buffer. Round assembles a letter or kitchen round; Await ticks until a letter
 * is prompted and Answer presses the right key or a wrong one. The round scores are static fields,
 * so facts set them directly before a frame.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The tests share the engine's static state: one class, so they run one at a time, each in a fresh level.
public class GameTests {
	/// <summary>
	/// xunit makes a new instance for each fact, so Printed counts only the output of its own fact.
	/// </summary>
	private readonly StringWriter output = new StringWriter();

	public GameTests() {
		// Removes what the previous fact built and names the level Test, which facts check to see
		// that no load took place.
		Application.LoadLevel("Test");
		// Time.timeScale is static and scales each frame's deltaTime, so a value left by one fact
		// would carry into the next.
		Time.timeScale = 1f;
		Console.SetOut(this.output);
	}

	private int Printed(string pattern) {
		return Regex.Matches(this.output.ToString(), pattern).Count;
	}

	private static void Run(float seconds = 0.1f) {
		Engine.RunFrame(seconds);
	}

	private static void Press(KeyCode key) {
		Engine.Press(key);
		GameTests.Run();
	}

	private static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// An inactive object's scripts neither start nor update, and Find skips it, until something
	/// activates it.
	/// </summary>
	private static GameObject Hidden(string name) {
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}

	/// <summary>
	/// The tag lets Camera.main and tag searches find it.
	/// </summary>
	private static Camera MainCamera() {
		Camera camera = GameTests.Add<Camera>("Main Camera");
		camera.gameObject.tag = "MainCamera";
		return camera;
	}

	// A letter or kitchen round as its level joins it.
	private sealed class Round {
		public readonly GameObject prompt = new GameObject("Prompt");

		public readonly GameObject buttons = new GameObject("Buttons");

		public readonly GameObject finish = GameTests.Hidden("Finish");

		public readonly GUIText score = GameTests.Add<GUIText>("Score");

		public readonly Animator cat = GameTests.Add<Animator>("Cat");

		public Round(bool kitchen) {
			this.prompt.AddComponent<GUIText>();
			// Two sources: index 0 is checked as the sound of a right answer and index 1 as that
			// of a miss.
			this.prompt.AddComponent<AudioSource>();
			this.prompt.AddComponent<AudioSource>();
			this.cat.gameObject.tag = "Player";
			if (kitchen) {
				CompareStringKitchen round = this.prompt.AddComponent<CompareStringKitchen>();
				round.CF = this.buttons;
				round.obj1 = new GameObject("Dish A");
				round.obj2 = new GameObject("Dish B");
				round.obj3 = new GameObject("Dish C");
				round.target = new GameObject("Table");
				// Only the y of 2 is checked later: each served dish ends at the table's height.
				round.target.transform.position = new Vector3(1f, 2f, 3f);
				this.buttons.AddComponent<CFKitchen>();
				ScoreKitchen score = this.score.gameObject.AddComponent<ScoreKitchen>();
				score.GameFinishGO = this.finish;
				score.TextGO = this.prompt;
			} else {
				this.prompt.AddComponent<CompareStringScript>().CF = this.buttons;
				this.buttons.AddComponent<CFScript>();
				ScoreScript score = this.score.gameObject.AddComponent<ScoreScript>();
				score.GameFinishGO = this.finish;
				score.TextGO = this.prompt;
			}

			// The first frame runs Start for every script, so the prompt holds a letter before
			// Answer reads it.
			GameTests.Run();
		}

		public AudioSource Sound(int index) {
			return this.prompt.GetComponents<AudioSource>()[index];
		}

		// Three-second ticks until the letter is prompted; the buttons are back then.
		public void Await(string letter) {
			do {
				GameTests.Run(3f);
			} while (!this.prompt.GetComponent<GUIText>().text.EndsWith(letter));
		}

		// Presses the prompted letter, or another, and runs the frame that scores it.
		public string Answer(bool right) {
			string text = this.prompt.GetComponent<GUIText>().text;
			// The prompted letter is the text's last character, parsed as a key name.
			KeyCode key = Enum.Parse<KeyCode>(text.Substring(text.Length - 1));
			// Relies on A, B and C being 0, 1 and 2: a wrong answer shifts by one, A to B, B to C
			// and C to A.
			key = right ? key : (KeyCode)(((int)key + 1) % 3);
			// The key is down only in the frame that Press runs and is released after it.
			GameTests.Press(key);
			GameTests.Run();
			return key.ToString();
		}
	}

	[Fact]
	public void MainMenuKeys() {
		GameTests.Add<MainMenuScript>("Menu");
		GameTests.Press(KeyCode.L);
		// Anchored, so the rating line must be the only output and must name an id of the form
		// com.x.y.
		Assert.Matches(@"^RatePlugin: rating page opened for com\.\w+\.\w+\s*$", this.output.ToString());
		GameTests.Press(KeyCode.M);
		Assert.Equal(1, this.Printed("interstitial shown"));
		GameTests.Press(KeyCode.Escape);
		Assert.Equal(1, this.Printed("Application.Quit"));
		GameTests.Press(KeyCode.KeypadEnter);
		Assert.Equal("CatSelect", Application.loadedLevelName);
	}

	[Fact]
	public void CatSelectKeysAndComingBackFromAPause() {
		GameObject select = GameTests.Add<CFSelect>("Select").gameObject;
		select.SendMessage("OnApplicationPause", true);
		Assert.Equal(0, this.Printed("interstitial"));
		select.SendMessage("OnApplicationPause", false);
		Assert.Equal(1, this.Printed("interstitial"));
		GameTests.Press(KeyCode.N);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		// The load removed the first selector, so a fresh one takes the next key.
		GameTests.Add<CFSelect>("Select");
		GameTests.Press(KeyCode.B);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TimedLoadWaitsItsSecondsOrAClick() {
		LoadLevelScript load = GameTests.Add<LoadLevelScript>("Splash");
		load.mTimer = 2f;
		load.levelName = "MainMenu";
		// Half a second short of the two-second timer, so nothing loads until the click.
		GameTests.Run(1.5f);
		Assert.Equal("Test", Application.loadedLevelName);
		Engine.Click();
		GameTests.Run();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		load = GameTests.Add<LoadLevelScript>("Splash");
		load.mTimer = 2f;
		load.levelName = "CatSelect";
		GameTests.Run(1.5f);
		GameTests.Run(0.5f);
		Assert.Equal("CatSelect", Application.loadedLevelName);
	}

	[Fact]
	public void PromptedLetterScoresTen() {
		Round round = new Round(false);
		string letter = round.Answer(true);
		Assert.Equal("Score\n10", round.score.text);
		Assert.True(round.Sound(0).isPlaying);
		Assert.False(round.Sound(1).isPlaying);
		Assert.False(round.buttons.activeSelf);
		Assert.True(round.cat.GetBool(letter));
		// The tick brings the buttons back, and their first frame clears the flag.
		GameTests.Run(3f);
		Assert.True(round.buttons.activeSelf);
		Assert.False(round.cat.GetBool(letter));
	}

	[Fact]
	public void LetterRoundScoresEachLetterAndCostsTenForAMissOrNoPressButNeverShowsBelowZero() {
		Round round = new Round(false);
		foreach (string letter in new[] { "A", "B", "C" }) {
			round.Await(letter);
			// Resetting to 20 before each answer makes each expected text 30, whatever the ticks
			// cost while awaiting the letter.
			CompareStringScript.score = 20;
			round.Answer(true);
			Assert.Equal("Score\n30", round.score.text);
			Assert.True(round.cat.GetBool(letter));
		}

		// The press hid the buttons, so the next tick costs nothing; the one after does.
		GameTests.Run(3f);
		GameTests.Run(3f);
		Assert.Equal("Score\n20", round.score.text);
		round.Answer(false);
		Assert.Equal("Score\n10", round.score.text);
		Assert.True(round.Sound(1).isPlaying);
		// Ten is left, and these ticks without a press cost more than that, yet the text stops at
		// 0.
		GameTests.Run(3f);
		GameTests.Run(3f);
		GameTests.Run(3f);
		Assert.Equal("Score\n0", round.score.text);
	}

	[Fact]
	public void FullScoreShowsTheFinishOrLeavesGetOutForGameOver() {
		Round round = new Round(false);
		CompareStringScript.score = 100;
		GameTests.Run();
		Assert.True(round.finish.activeSelf);
		// The prompt's object was destroyed, which the overloaded == counts as null.
		Assert.True(round.prompt == null);
		// In the level GetOut, full score loads GameOver instead of showing the finish.
		Application.LoadLevel("GetOut");
		new Round(false);
		CompareStringScript.score = 100;
		GameTests.Run();
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void KitchenServesTheDishOfTheRightLetterAtTheTable() {
		Round round = new Round(true);
		// A wrong first answer checks the miss sound before any dish is served.
		round.Answer(false);
		Assert.True(round.Sound(1).isPlaying);
		foreach (string letter in new[] { "A", "B", "C" }) {
			round.Await(letter);
			CompareStringKitchen.score = 0;
			round.Answer(true);
			Assert.Equal("Score\n10", round.score.text);
			Assert.True(round.cat.GetBool(letter));
			// Instantiate names each copy with (Clone), so Find gets the dish served for this
			// letter; its y of 2 is the table's.
			Assert.Equal(2f, GameObject.Find("Dish " + letter + "(Clone)").transform.position.y);
		}

		Application.LoadLevel("GetOut");
		new Round(true);
		CompareStringKitchen.score = 100;
		GameTests.Run();
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void BeatRoundScoresAnOutsideResultOnceAndCostsTenWithoutAPress() {
		GUIText text = GameTests.Add<GUIText>("Beat");
		AudioSource hit = text.gameObject.AddComponent<AudioSource>();
		AudioSource miss = text.gameObject.AddComponent<AudioSource>();
		text.gameObject.AddComponent<CompareStringBeatScript>().CF = new GameObject("Buttons");
		GameTests.Run();
		Assert.Matches("^Press : [ABC]$", text.text);
		for (int i = 0; i < 2; i++) {
			// Skips the 8 characters of "Press : ", leaving the prompted letter as the outside
			// result.
			CompareStringBeatScript.resultText = text.text.Substring(8);
			GameTests.Run();
			GameTests.Run();
		}

		// Two frames ran per result, yet each result scored once: 2 × 10 = 20.
		Assert.Equal(20, CompareStringBeatScript.score);
		Assert.True(hit.isPlaying);
		// A three-second tick with no press costs ten: 20 − 10 = 10.
		GameTests.Run(3f);
		Assert.Equal(10, CompareStringBeatScript.score);
		// Any letter other than the prompted one is a miss: 10 − 10 = 0, and the miss sound plays.
		CompareStringBeatScript.resultText = text.text.EndsWith("A") ? "B" : "A";
		GameTests.Run();
		Assert.Equal(0, CompareStringBeatScript.score);
		Assert.True(miss.isPlaying);
	}

	[Fact]
	public void CageExitOpensAtFullScoreAndStaysOpen() {
		GUIText text = GameTests.Add<GUIText>("Cage");
		CageExitScript exit = text.gameObject.AddComponent<CageExitScript>();
		exit.cam2 = GameTests.Add<Camera>("Camera 2");
		exit.cam2.enabled = false;
		exit.cute = new GameObject("Cute");
		exit.target = GameTests.Hidden("Target");
		CompareStringScript.score = 30;
		GameTests.Run();
		Assert.Equal("Score\n30", text.text);
		CompareStringScript.score = 100;
		GameTests.Run();
		CompareStringScript.score = 0;
		GameTests.Run();
		// Once the exit is open, a lower score is no longer shown.
		Assert.Equal(string.Empty, text.text);

		Assert.True(exit.cam2.enabled);
		Assert.False(exit.cute.activeSelf);
		Assert.True(exit.target.activeSelf);
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsThenEndsTheGame() {
		AudioSource music = GameTests.MainCamera().gameObject.AddComponent<AudioSource>();
		music.Play();
		GUIText text = GameTests.Add<GUIText>("Timer");
		CounterScript counter = text.gameObject.AddComponent<CounterScript>();
		counter.timeCount = 2f;
		counter.gameOver = GameTests.Hidden("Game Over");
		GameTests.Run(0.5f);
		// Two minutes are 120 seconds; 119.5 remain, and the seconds are shown whole: 1:59.
		Assert.Equal("Timer\n1:59", text.text);
		GameTests.Run(110.25f);
		// 120 − 0.5 − 110.25 = 9.25 seconds, shown as 0:09.
		Assert.Equal("Timer\n0:09", text.text);
		GameTests.Run(9.249f);
		// About 0.001 seconds remain: still 0:00 and not yet over.
		Assert.Equal("Timer\n0:00", text.text);
		Assert.False(counter.gameOver.activeSelf);
		GameTests.Run(10f);
		// Past zero the text switches to the two-digit 00:00, the game-over object shows and the
		// camera's music stops.
		Assert.Equal("Timer\n00:00", text.text);
		Assert.True(counter.gameOver.activeSelf);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void CutSceneHandsOverAfterItsTime() {
		CutScript cut = GameTests.Add<CutScript>("Cut");
		cut.timer = 2f;
		cut.game = GameTests.Hidden("Game");
		cut.main = GameTests.Add<Camera>("Camera");
		cut.main.enabled = false;
		GameTests.Run(1.5f);
		Assert.False(cut.game.activeSelf);
		GameTests.Run(1f);
		Assert.True(cut.game.activeSelf);
		Assert.True(cut.main.enabled);
		// The cut script destroyed itself, so it compares equal to null.
		Assert.True(cut == null);
	}

	[Fact]
	public void TimedRemovalTakesFiveSecondsByDefault() {
		GameObject smoke = GameTests.Add<DestroyGO>("Smoke").gameObject;
		GameTests.Run();
		// The removal is due five seconds after the first frame's time of 0.1, and due destroys
		// run at the start of a frame, so the frame reaching 4.9 leaves the smoke and the one
		// reaching 5.1 removes it.
		GameTests.Run(4.8f);
		Assert.False(smoke == null);
		GameTests.Run(0.2f);
		Assert.True(smoke == null);
	}

	[Fact]
	public void OnlyTheCatOpensTheDoor() {
		AudioSource sound = GameTests.Add<AudioSource>("Door");
		DoorExitScript exit = sound.gameObject.AddComponent<DoorExitScript>();
		exit.GameFinishGO = GameTests.Hidden("Finish");
		foreach (string name in new[] { "dog", "cu_cat" }) {
			// Only the collider named cu_cat opens the exit and plays the door sound.
			sound.gameObject.SendMessage("OnTriggerEnter", GameTests.Add<Collider>(name));
			Assert.Equal(name == "cu_cat", exit.GameFinishGO.activeSelf);
			Assert.Equal(name == "cu_cat", sound.isPlaying);
		}
	}

	[Fact]
	public void EatingTheFoodFinishes() {
		EatFood eat = GameTests.Add<EatFood>("Cat");
		eat.Food = new GameObject("Food");
		eat.GameFinishGO = GameTests.Hidden("Finish");
		Collider fish = GameTests.Add<Collider>("Fish");
		fish.gameObject.tag = "Food";
		// The fish is tagged Food and is a child of the food object; the toy is neither.
		fish.transform.parent = eat.Food.transform;
		foreach (Collider food in new[] { GameTests.Add<Collider>("Toy"), fish }) {
			bool eaten = food == fish;
			eat.gameObject.SendMessage("OnTriggerEnter", food);
			GameTests.Run();
			// The eaten collider is destroyed within the frame and the finish shows; the toy is
			// left and the finish stays hidden.
			Assert.Equal(eaten, food == null);
			Assert.Equal(eaten, eat.GameFinishGO.activeSelf);
		}
	}

	[Fact]
	public void LevelCompleteRecordsTheLevelAndAdvertisesOnce() {
		Application.LoadLevel("Level 2");
		LevelCompleteScript level = GameTests.Add<LevelCompleteScript>("Level");
		level.GameFinishGo = GameTests.Hidden("Finish");
		GameTests.Run();
		Assert.Equal("none", PlayerPrefs.GetString("level_Level 2_completed", "none"));
		level.GameFinishGo.SetActive(true);
		GameTests.Run();
		GameTests.Run();
		// The key joins level_, the loaded level's name and _completed; the value is the bool's
		// text.
		Assert.Equal("True", PlayerPrefs.GetString("level_Level 2_completed", "none"));
		Assert.Equal(1, this.Printed("interstitial"));
		level.gameObject.SendMessage("OnApplicationPause", true);
		level.gameObject.SendMessage("OnApplicationPause", false);
		// Coming back from a pause shows a second ad.
		Assert.Equal(2, this.Printed("interstitial"));
	}

	[Fact]
	public void LookAtKeepsFacingAMovingTarget() {
		Transform mouse = new GameObject("Mouse").transform;
		LookatScript eye = GameTests.Add<LookatScript>("Eye");
		eye.target = mouse;
		foreach (Vector3 at in new[] { new Vector3(1f, 2f, 3f), new Vector3(-4f, 0f, -1f) }) {
			mouse.position = at;
			GameTests.Run();
			Vector3 forward = eye.transform.localRotation * new Vector3(0f, 0f, 1f);
			// The unit forward axis lies along the target when its dot product with it is the target's distance.
			Assert.Equal(Math.Sqrt(at.x * at.x + at.y * at.y + at.z * at.z), forward.x * at.x + forward.y * at.y + forward.z * at.z, 3);
		}
	}

	[Fact]
	public void MoveButtonsWalkThePlayerAlongItsOwnAxes() {
		Transform cat = GameTests.Add<Animator>("Cat").transform;
		cat.gameObject.tag = "Player";
		GameTests.Add<CFMoveScript>("Buttons");
		Engine.Hold(KeyCode.A);
		GameTests.Run(0.5f);
		GameTests.Run(0.5f);
		// One unit a second to the left: 0.5 + 0.5 seconds give −1.
		Assert.Equal(-1f, cat.position.x, 3);
		Engine.Hold(KeyCode.B);
		GameTests.Run(1f);
		// With both buttons held the moves cancel out, and the cat stays put.
		Assert.Equal(-1f, cat.position.x, 3);
		Engine.Release(KeyCode.A);
		GameTests.Run(1f);
		Engine.Release(KeyCode.B);
		// B alone then walks one unit back to the right, to 0; B is released only after that
		// frame.
		Assert.Equal(0f, cat.position.x, 3);
		// Turned a quarter about y, the cat's left is the world's forward.
		cat.localRotation = new Quaternion(0f, (float)Math.Sqrt(0.5), 0f, (float)Math.Sqrt(0.5));
		GameTests.Press(KeyCode.A);
		// Press runs one 0.1-second frame, so the cat moves a tenth of a unit.
		Assert.Equal(0.1f, cat.position.z, 3);
	}

	[Fact]
	public void PauseStopsTimedScripts() {
		GameTests.Add<PauseGame>("Pause");
		LoadLevelScript load = GameTests.Add<LoadLevelScript>("Splash");
		load.mTimer = 1f;
		load.levelName = "Next";
		GameTests.Run();
		// Five seconds pass, four more than the timer's one, yet no load happens.
		GameTests.Run(5f);
		Assert.Equal("Test", Application.loadedLevelName);
	}

	[Fact]
	public void SecondCameraTurnsTheMainOneOff() {
		Camera main = GameTests.MainCamera();
		GameTests.Add<SecondaryCameraScript>("Camera 2");
		GameTests.Run();
		Assert.False(main.enabled);
	}

	[Fact]
	public void EmptiedSetsGiveWayInTurnAndTheLastToTheFinish() {
		GameObject finish = GameTests.Hidden("Finish");
		SetScript[] sets = new SetScript[3];
		for (int i = 0; i < 3; i++) {
			sets[i] = GameTests.Add<SetScript>("Set" + (i + 1));
			// Only Set1 starts active, and each set holds one Item child.
			sets[i].gameObject.SetActive(i == 0);
			new GameObject("Item").transform.parent = sets[i].transform;
		}

		foreach (SetScript set in sets) {
			set.Set1 = sets[0].gameObject;
			set.Set2 = sets[1].gameObject;
			set.Set3 = sets[2].gameObject;
			set.GameFinish = finish;
		}

		foreach (SetScript set in sets) {
			GameTests.Run();
			Assert.True(set.gameObject.activeSelf);
			Assert.False(finish.activeSelf);
			// Find skips objects whose parent is inactive, so it gets the Item of the active set.
			UnityEngine.Object.Destroy(GameObject.Find("Item"));
			// In the next frame the emptied set hides itself, and the next set or, after the last,
			// the finish shows.
			GameTests.Run();
			Assert.False(set.gameObject.activeSelf);
		}

		Assert.True(finish.activeSelf);
	}

	[Fact]
	public void SkinFollowsTheStoredCharacterAndEscapeLeavesForLevelSelect() {
		Func<Renderer> cat = () => {
			Renderer renderer = GameTests.Add<Renderer>("Cat");
			renderer.material = new Material("own");
			SkinSelect skin = renderer.gameObject.AddComponent<SkinSelect>();
			for (int i = 1; i <= 8; i++) {
				// The eight material fields are set by name through reflection.
				typeof(SkinSelect).GetField("mat" + i).SetValue(skin, new Material("mat" + i));
			}

			GameTests.Run();
			return renderer;
		};
		// With no stored character, the first material is used.
		Assert.Equal("mat1", cat().material.name);
		PlayerPrefs.SetString("character", "c7");
		Assert.Equal("mat7", cat().material.name);
		PlayerPrefs.SetString("character", "c9");
		// A character beyond the eight leaves the renderer's own material.
		Assert.Equal("own", cat().material.name);
		GameTests.Press(KeyCode.Escape);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Renderer stays = cat();
		GameTests.Press(KeyCode.Escape);
		// In the level LevelSelect a second Escape loads nothing, so the new cat is not removed.
		Assert.False(stays == null);
	}

	[Fact]
	public void SlowMotionSetsTheAnimationSpeed() {
		Animation animation = GameTests.Add<Animation>("Cat");
		SlowMotionScript slow = animation.gameObject.AddComponent<SlowMotionScript>();
		slow.mAnimationName = "Walk";
		slow.mSpeed = 0.5f;
		GameTests.Run();
		// The indexer creates a state on first use, so reading Walk sees what the script set.
		Assert.Equal(0.5f, animation["Walk"].speed);
	}

	[Fact]
	public void SepiaPassesTheFrameThroughItsMaterial() {
		SepiaToneEffect sepia = GameTests.Add<SepiaToneEffect>("Camera");
		sepia.gameObject.SendMessage("OnRenderImage", new RenderTexture(), new RenderTexture());
		Assert.Equal(1, this.Printed("Blit through material " + sepia.material.name));
	}

	[Fact]
	public void TwirlAndVortexSetTheirDistortionOnTheMaterial() {
		ImageEffectBase[] effects = { GameTests.Add<TwirlEffect>("Twirl"), GameTests.Add<VortexEffect>("Vortex") };
		foreach (ImageEffectBase effect in effects) {
			effect.gameObject.SendMessage("OnRenderImage", new RenderTexture(), new RenderTexture());
			Assert.Equal(50f, effect.material.GetFloat("_Angle"));
			Assert.Equal(0.5f, effect.material.GetVector("_Center").y);
			// Twirl's radius is 0.3 and Vortex's is 0.4; both turn by 50 around a centre whose y
			// is 0.5.
			Assert.Equal(effect is TwirlEffect ? 0.3f : 0.4f, effect.material.GetVector("_Radius").x);
			Assert.Equal(1, this.Printed("Blit through material " + effect.material.name));
		}
	}
}
