// Stands in for Unity's engine here: it builds each scene's objects in code, as the scene files
// would hold them, runs the frames and takes typed commands, one a line, until the input ends.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Game {
	/// <summary>
	/// Holds the objects that have already had Start. It is cleared on each scene build, and any
	/// object missing from it gets Start at the top of the next frame, including clones made during
	/// earlier frames.
	/// </summary>
	static HashSet<GameObject> started = new HashSet<GameObject> ();
	/// <summary>
	/// Maps the names given to Application.LoadLevel to builders; AfterStory gets only a back
	/// button, and a name missing here makes Frame throw KeyNotFoundException.
	/// </summary>
	static Dictionary<string, Action> scenes = new Dictionary<string, Action> {
		{ "Title", Title }, { "Sugoroku", Sugoroku }, { "GamePlay", GamePlay },
		{ "Gacha", Gacha }, { "Gallery", Gallery }, { "AfterStory", Back },
	};

	static void Main () {
		// One frame builds and starts Title before the first command is read, and the loop ends
		// when ReadLine gives null at end of input.
		Application.LoadLevel ("Title");
		Frame ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	/// <summary>
	/// click NAME, key Q, wait SECONDS or look.
	/// </summary>
	public static void Command (string line) {
		// A count of 2 keeps everything after the first space as one argument, so names with
		// spaces stay whole. A lone click, key or wait has no words[1] and throws.
		string[] words = line.Trim ().Split (' ', 2);
		switch (words[0]) {
		case "click":
			// The scripts hide things at y -15, out of view.
			GameObject target = GameObject.sceneObjects.Find (o => o.name == words[1] && o.transform.localPosition.y > -10);
			if (target != null) {
				// No frame runs here, so a scene that the click asks for is built only by a later
				// wait.
				target.SendMessage ("OnMouseDown");
			} else {
				Console.WriteLine ("no " + words[1] + " in view");
			}
			break;
		case "key":
			// Enum.Parse throws on a name KeyCode lacks. The key is seen by the Updates of the
			// next frame only, because Frame resets it.
			Input.releasedKey = Enum.Parse<KeyCode> (words[1]);
			break;
		case "wait":
			// The frame count is round(seconds / 0.02): wait 1.1 runs 55 frames, wait 0.02 runs
			// one, and wait 0.01 rounds half to even and runs none.
			for (int i = 0; i < Math.Round (double.Parse (words[1]) / Time.deltaTime); i++) {
				Frame ();
			}
			break;
		case "look":
			Console.WriteLine ("scene " + Application.loadedLevelName);
			foreach (GameObject o in GameObject.sceneObjects) {
				Text label = o.GetComponent<Text> ();
				Console.WriteLine (o.name + " " + o.transform.localPosition + (label != null ? " " + label.text : ""));
			}
			break;
		default:
			// Unknown words and an empty line, whose first word is "", land here.
			Console.WriteLine ("commands: click NAME, key Q, wait SECONDS, look");
			break;
		}
	}

	/// <summary>
	/// Builds the scene asked for, starts what is new to it, then runs FixedUpdate and Update.
	/// </summary>
	static void Frame () {
		if (Application.isLoadingLevel) {
			Application.isLoadingLevel = false;
			// Old objects are dropped from the set, because LoadLevel has already cleared the
			// scene, and the builder then adds the new ones.
			started.Clear ();
			scenes[Application.loadedLevelName] ();
		}
		// Snapshots guard against Start or Update adding or removing objects mid-loop. An object
		// made during Start misses this snapshot but is in the later ones, so it gets FixedUpdate
		// and Update before its Start next frame. Objects removed during a loop still get their
		// message.
		foreach (GameObject o in GameObject.sceneObjects.ToArray ()) {
			if (started.Add (o)) {
				o.SendMessage ("Start");
			}
		}
		// All FixedUpdates run before all Updates, once each per frame.
		foreach (string method in new[] { "FixedUpdate", "Update" }) {
			foreach (GameObject o in GameObject.sceneObjects.ToArray ()) {
				o.SendMessage (method);
			}
		}
		// A released key therefore lasts exactly one frame.
		Input.releasedKey = KeyCode.None;
	}

	static GameObject Obj (string name, float x = 0, float y = 0) {
		GameObject o = new GameObject (name);
		o.transform.localPosition = new Vector3 (x, y, 0);
		return o;
	}

	/// <summary>
	/// Kept out of the scene; only its clones join it.
	/// </summary>
	static GameObject Prefab (string name) {
		// The constructor always adds to the scene, so the object is taken out again.
		// GameObject.Find and click never see it; only its Instantiate clones join the scene.
		GameObject o = new GameObject (name);
		GameObject.sceneObjects.Remove (o);
		return o;
	}

	static void Back () {
		// Used by Gacha, Gallery and AfterStory; the button sits at (-8, 4).
		Obj ("BackButton", -8, 4).AddComponent<SpriteButton> ().nextscene = "Title";
	}

	static void Title () {
		Obj ("GameManager").AddComponent<GameManager> ();
		sugorokuScript canvas = Obj ("Canvas").AddComponent<sugorokuScript> ();
		string[] buttons = { "Sugoroku", "Gacha", "Gallery" };
		for (int i = 0; i < buttons.Length; i++) {
			// The buttons stand at y 2, 0 and -2, and each passes its own name to SelectScene, so
			// each name is also a scene name.
			Obj (buttons[i], 0, 2 - 2 * i).AddComponent<UIButton> ().onClick = canvas;
		}
	}

	static void Sugoroku () {
		SugorokuController sc = Obj ("SugorokuController").AddComponent<SugorokuController> ();
		// The prefabs stay out of the scene, while dice, dicewall, player and the buttons are live
		// objects.
		sc.tile = Prefab ("tile");
		sc.cointile = Prefab ("cointile");
		sc.raretile = Prefab ("raretile");
		sc.gametile = Prefab ("gametile");
		sc.bosstile = Prefab ("bosstile");
		sc.threecoin = Prefab ("threecoin");
		sc.Rare13 = Prefab ("Rare13");
		sc.Rare14 = Prefab ("Rare14");
		sc.Rare15 = Prefab ("Rare15");
		sc.dice = Obj ("dice");
		sc.dice.AddComponent<Rigidbody> ();
		sc.dice.AddComponent<Die_d6> ();
		sc.dicewall = Obj ("dicewall");
		sc.player = Obj ("player");
		// The player starts Idle; setting isMove true moves it to Move, and false moves it to
		// Salute.
		Animator animator = sc.player.AddComponent<Animator> ();
		animator.state = "Idle";
		animator.transitions.Add (("isMove", true, "Move"));
		animator.transitions.Add (("isMove", false, "Salute"));
		sc.player.AddComponent<PlayerAnim> ();
		sc.gobutton = Obj ("GoButton");
		sc.gobutton.AddComponent<GoButton> ();
		sc.dicebutton = Obj ("ThrowDiceButton");
		sc.dicebutton.AddComponent<ThrowDiceButton> ();
		sc.scoreText = Obj ("CoinText", -8, 4).AddComponent<Text> ();
	}

	static void GamePlay () {
		SushiController sushi = Obj ("SushiController").AddComponent<SushiController> ();
		for (int i = 0; i < sushi.sushi.Length; i++) {
			// Fills each slot of the array, whose length is set by SushiController, so no sprite
			// is null.
			sushi.sushi[i] = new Sprite ();
		}
		sushi.scoreText = Obj ("ScoreText", -8, 4).AddComponent<Text> ();
		Obj ("QuitButton").AddComponent<QuitButton> ().nextscene = "Sugoroku";
		Obj ("Ready");
		Obj ("Atari");
		Obj ("Hazure");
		// Three plates, each with a SushiScript and a SpriteRenderer, named Sushi0 to Sushi2.
		for (int i = 0; i < 3; i++) {
			GameObject plate = Obj ("Sushi" + i);
			plate.AddComponent<SushiScript> ();
			plate.AddComponent<SpriteRenderer> ();
		}
	}

	static void Gacha () {
		gachagachaScript gacha = Obj ("gachagacha").AddComponent<gachagachaScript> ();
		for (int i = 1; i <= 12; i++) {
			// Sets the public fields Chara1 to Chara12 by name. A name GetField can't find gives
			// null, and SetValue then throws.
			typeof (gachagachaScript).GetField ("Chara" + i).SetValue (gacha, Prefab ("Chara" + i));
		}
		Back ();
	}

	static void Gallery () {
		Gallery_layout layout = Obj ("Gallery_layout").AddComponent<Gallery_layout> ();
		// Each slot i gets a button prefab numbered i + 1, whose chara is the character prefab of
		// the same number.
		for (int i = 0; i < layout.btn.Length; i++) {
			GameObject chara = Prefab ("Chara" + (i + 1));
			chara.AddComponent<Chara_close> ();
			layout.btn[i] = Prefab ("Gallery_btn" + (i + 1));
			layout.btn[i].AddComponent<Gallery_btn> ().chara = chara;
		}
		Back ();
	}
}

/// <summary>
/// A UI Button whose OnClick hands its name to sugorokuScript.SelectScene.
/// </summary>
public class UIButton : MonoBehaviour {
	public sugorokuScript onClick;

	void OnMouseDown () {
		// The onClick reference is set when Title is built, and click reaches this through
		// SendMessage.
		onClick.SelectScene (gameObject.name);
	}
}
