// The engine's part for the letter-press level: builds the objects as its scene would, then for
// each typed line presses the letters on it, runs one second of frames and prints the texts.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		// Loading first removes every object already in the scene, so only the objects built below
		// take part.
		Application.LoadLevel("LetterPress");
		GameObject prompt = new GameObject("Prompt");
		prompt.AddComponent<GUIText>();
		prompt.AddComponent<AudioSource>();
		// The tests play the first source after a right letter and the second after a miss.
		prompt.AddComponent<AudioSource>();
		CompareStringScript round = prompt.AddComponent<CompareStringScript>();
		round.CF = new GameObject("Buttons");
		round.CF.AddComponent<CFScript>();
		GameObject cat = new GameObject("Cat");
		cat.tag = "Player";
		cat.AddComponent<Animator>();
		GameObject finish = new GameObject("GameFinish");
		finish.SetActive(false);
		GameObject score = new GameObject("Score");
		score.AddComponent<GUIText>();
		ScoreScript scoreScript = score.AddComponent<ScoreScript>();
		scoreScript.GameFinishGO = finish;
		scoreScript.TextGO = prompt;
		GameObject timer = new GameObject("Timer");
		timer.AddComponent<GUIText>();
		CounterScript counter = timer.AddComponent<CounterScript>();
		// In minutes: the tests show a count of 2 reading 1:59 after half a second.
		counter.timeCount = 2f;
		counter.gameOver = new GameObject("GameOver");
		counter.gameOver.SetActive(false);
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>().Play();
		new GameObject("LevelComplete").AddComponent<LevelCompleteScript>().GameFinishGo = finish;

		Console.WriteLine("Type the letter that the prompt asks for (A, B or C) and press Enter; an empty line only waits a second.");
		string line = string.Empty;
		// Ends when ReadLine returns null at the end of input; the first pass, with the empty
		// start value, only runs frames.
		while (line != null) {
			foreach (char c in line) {
				// Ignoring case lets a typed a press KeyCode.A; the letter check stops digits,
				// which Enum.TryParse reads as numeric values, from pressing keys.
				if (char.IsLetter(c) && Enum.TryParse(c.ToString(), true, out KeyCode key)) {
					Engine.Press(key);
				}
			}

			// Ten frames of 0.1 s make one second of game time per line.
			for (int i = 0; i < 10; i++) {
				Engine.RunFrame(0.1f);
			}

			Console.WriteLine(prompt.GetComponent<GUIText>().text + "\n" + score.GetComponent<GUIText>().text + "\n" + timer.GetComponent<GUIText>().text + "\n");
			line = Console.ReadLine();
		}
	}
}
