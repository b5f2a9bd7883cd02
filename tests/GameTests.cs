/*
 * Plays the game through Game.Command one scene and frame at a time, as a player would, and checks
 * GameManager's statics, the saved values and object positions. Each test starts from wiped saves
 * and a built Title. Helpers set up a board in play, throw and walk the die, and pick sushi
 * plates. Every frame is 0.02 s, so a wait of t seconds runs round(t / 0.02) frames.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job played through the start's scenes and frames, as a player would.
/// </summary>
public class GameTests {
	/// <summary>
	/// A quarter turn about x, the rotation the die test reads as 6.
	/// </summary>
	static readonly Quaternion SixUp = new Quaternion (0.70710677f, 0, 0, 0.70710677f);

	public GameTests () {
		PlayerPrefs.DeleteAll ();
		Load ("Title");
	}

	static void Load (string scene) {
		Application.LoadLevel (scene);
		// One frame builds the scene and starts its objects.
		Run ("wait 0.02");
	}

	static void Run (params string[] commands) {
		foreach (string command in commands) {
			Game.Command (command);
		}
	}

	static Vector3 At (string name) {
		return GameObject.Find (name).transform.localPosition;
	}

	static SugorokuController Controller {
		// Looked up each time, because each load replaces the objects.
		get { return GameObject.Find ("SugorokuController").GetComponent<SugorokuController> (); }
	}

	/// <summary>
	/// A board in play of one kind of square, with mini-games every ten and the boss at 50.
	/// </summary>
	static void Board (int kind, int place) {
		for (int i = 0; i < 51; i++) {
			// Squares 0 to 50 get the kind, except 10, 20, 30 and 40, which get 3, and 50, which
			// gets 4. For example, place 45 gives GMminigame 4.
			GameManager.GMboard[i] = i > 0 && i % 10 == 0 ? 3 : kind;
		}
		GameManager.GMboard[50] = 4;
		GameManager.GMplace = place;
		GameManager.GMminigame = place / 10;
		// Marks the run as in play, the state in which the sushi-return test shows the board kept.
		GameManager.isPlaying = true;
		Load ("Sugoroku");
	}

	/// <summary>
	/// Throws, turns the die as the fall would, and clicks Go once it is read.
	/// </summary>
	static void Walk (Quaternion face) {
		Run ("click ThrowDiceButton");
		GameObject.Find ("dice").transform.rotation = face;
		// 55 frames cover the time the throw test shows Go needs to appear.
		Run ("wait 1.1", "click GoButton");
	}

	static GameObject Plate (bool atari) {
		// Takes the first plate in scene order whose isAtari matches.
		return GameObject.sceneObjects.Find (o => o.GetComponent<SushiScript> () is SushiScript s && s.isAtari == atari);
	}

	static void Win () {
		Run ("click " + Plate (true).name, "wait 0.02");
	}

	[Fact]
	public void Title_reads_the_saved_values_forces_a_new_board_and_changes_save_at_once () {
		PlayerPrefs.SetInt ("Coin", 7);
		PlayerPrefs.SetInt ("chara13", 1);
		GameManager.isPlaying = true;
		Load ("Title");
		Assert.Equal (7, GameManager.Coin);
		// Skip(11).Take(3) reads entries 11 to 13, so chara13 sits at entry 12.
		Assert.Equal (new[] { 0, 1, 0 }, GameManager.chara.Skip (11).Take (3));
		Assert.False (GameManager.isPlaying);
		GameManager.PlusCoin (3);
		GameManager.MinusCoin (2);
		GameManager.CharaSave (2);
		// 7 + 3 - 2 = 8, and every change is already in the file, in the order the keys were first
		// set.
		Assert.Equal (new[] { "Coin=8", "chara13=1", "chara2=1" }, File.ReadAllLines ("PlayerPrefs.txt"));
	}

	[Fact]
	public void Title_buttons_and_sprite_buttons_load_their_scenes () {
		Run ("click Gacha", "wait 0.02");
		Assert.NotNull (GameObject.Find ("gachagacha"));
		Run ("click BackButton", "wait 0.02");
		Assert.Equal ("Title", Application.loadedLevelName);
		Assert.NotNull (GameObject.Find ("GameManager"));
	}

	[Fact]
	public void A_new_board_has_its_blocks_mini_games_and_boss () {
		Run ("click Sugoroku", "wait 0.02");
		int[] board = GameManager.GMboard;
		for (int j = 0; j < 5; j++) {
			// Each block of nine squares, j*10+1 to j*10+9, sorted, holds five 0s, three 1s and
			// one 2.
			Assert.Equal (new[] { 0, 0, 0, 0, 0, 1, 1, 1, 2 }, board.Skip (j * 10 + 1).Take (9).OrderBy (k => k));
		}
		Assert.Equal (new[] { 0, 3, 3, 3, 3, 4 }, new[] { 0, 10, 20, 30, 40, 50 }.Select (i => board[i]));
		// One tile clone per square, 51 in all.
		Assert.Equal (51, GameObject.sceneObjects.Count (o => o.name.EndsWith ("tile(Clone)")));
		Assert.Equal (Vector3.zero, At ("player"));
	}

	[Fact]
	public void A_throw_puts_the_die_above_the_player_and_go_shows_once_its_face_is_read () {
		Board (0, 3);
		Run ("click ThrowDiceButton");
		Transform die = GameObject.Find ("dice").transform;
		Quaternion thrown = die.rotation;
		Assert.NotEqual (Quaternion.identity, thrown);
		// With the player at place 3, the thrown die stands at (0, 5, 4).
		Assert.Equal (new Vector3 (0, 5, 4), die.localPosition);
		Run ("click ThrowDiceButton", "wait 0.5");
		// A second throw while the first is still in play leaves the rotation alone.
		Assert.Equal (thrown, die.rotation);
		GameObject.Find ("GoButton").SendMessage ("OnMouseDown");
		Assert.False (Controller.isMove);
		// Go stays hidden at -15 and does nothing until the face has been read; it shows at y 1 by
		// 1.1 s.
		Assert.Equal (-15, At ("GoButton").y);
		Run ("wait 0.6");
		Assert.Equal (1, At ("GoButton").y);
	}

	[Fact]
	public void Go_walks_the_face_up_and_lands () {
		Board (0, 3);
		// The identity reads 5, so the walk goes from 3 to 8: it is moving after 1 s and has
		// landed by 2.5 s.
		Walk (Quaternion.identity);
		Run ("wait 1");
		Animator animator = GameObject.Find ("player").GetComponent<Animator> ();
		Assert.Equal ("Move", animator.state);
		Assert.False (Controller.isTile);
		Run ("wait 1.5");
		Assert.Equal (8, At ("player").z);
		Assert.Equal ("Salute", animator.state);
		Assert.True (Controller.isTile);
	}

	[Fact]
	public void A_coin_square_adds_three_to_the_label_and_the_save () {
		Board (1, 0);
		// A 6 from square 0 lands on square 6, a coin square of kind 1.
		Walk (SixUp);
		Run ("wait 3");
		Assert.Equal (3, PlayerPrefs.GetInt ("Coin", 0));
		Assert.Equal ("     x 3", GameObject.Find ("CoinText").GetComponent<Text> ().text);
		Assert.NotNull (GameObject.Find ("threecoin(Clone)"));
	}

	[Fact]
	public void A_rare_square_can_give_each_of_13_14_and_15 () {
		Board (2, 0);
		for (int i = 0; i < 40; i++) {
			// Each round forces a landing and waits; the test relies on 40 draws turning up all
			// three.
			Controller.isTile = true;
			Run ("wait 2.1");
		}
		Assert.Equal (new[] { 1, 1, 1 }, new[] { 13, 14, 15 }.Select (n => PlayerPrefs.GetInt ("chara" + n, 0)));
	}

	[Theory]
	[InlineData (8, 10, "GamePlay")]
	[InlineData (45, 50, "AfterStory")]
	public void The_walk_stops_at_the_next_mini_game_or_boss_square_which_loads_its_scene_after_2_s (int from, int to, string scene) {
		// A 5 from 8 stops at 10 rather than 13, and a 5 from 45 stops at 50.
		Board (0, from);
		Walk (Quaternion.identity);
		Run ("wait 2.5");
		Assert.Equal (to, At ("player").z);
		Run ("wait 2");
		Assert.Equal (scene, Application.loadedLevelName);
		Assert.Equal (to, GameManager.GMplace);
	}

	[Fact]
	public void Back_from_the_sushi_game_the_board_and_place_are_the_same () {
		Run ("click Sugoroku", "wait 0.02");
		// Copied first, so the comparison is not made against the same array.
		int[] board = (int[])GameManager.GMboard.Clone ();
		Walk (SixUp);
		Run ("wait 5");
		// Sixes go from 0 to 6 and then stop at the mini-game on 10.
		Walk (SixUp);
		Run ("wait 5");
		Win ();
		Run ("click QuitButton", "wait 0.02");
		Assert.Equal (board, GameManager.GMboard);
		Assert.Equal (10, At ("player").z);
		// Each coin square of kind 1 gets its own coin tile clone when the board is rebuilt.
		Assert.Equal (board.Count (k => k == 1), GameObject.sceneObjects.Count (o => o.name == "cointile(Clone)"));
	}

	[Fact]
	public void Q_on_the_board_restarts_the_run_and_wipes_the_saved_values () {
		GameManager.PlusCoin (5);
		Board (0, 3);
		Run ("key Q", "wait 0.02");
		Assert.Equal (Vector3.zero, At ("player"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Coin", 0));
		Assert.False (File.Exists ("PlayerPrefs.txt"));
	}

	[Fact]
	public void Sushi_has_one_wasabi_plate_wins_double_and_a_loss_banks_nothing () {
		Load ("GamePlay");
		Assert.Equal (-15, At ("QuitButton").y);
		// Each win doubles the pay: 1, 2, 4, then 8, with exactly one wasabi plate each round.
		foreach (int pay in new[] { 1, 2, 4, 8 }) {
			Assert.Single (GameObject.sceneObjects, o => o.GetComponent<SushiScript> () is SushiScript s && !s.isAtari);
			Win ();
			Assert.EndsWith (":" + pay, GameObject.Find ("ScoreText").GetComponent<Text> ().text);
			// Quit is hidden at -15 until a win and then shows at y 4.
			Assert.Equal (4, At ("QuitButton").y);
			Run ("wait 1.1");
		}
		// After a loss the scene stays GamePlay at 0.5 s and is Title by 1.1 s, with no coins
		// banked.
		Run ("click " + Plate (false).name, "wait 0.5");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Run ("wait 0.6");
		Assert.Equal ("Title", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("Coin", 0));
	}

	[Fact]
	public void Quit_banks_the_winnings_and_brings_the_board_back () {
		GameManager.PlusCoin (5);
		Load ("GamePlay");
		Win ();
		Run ("wait 1.1");
		Win ();
		Run ("click QuitButton", "wait 0.02");
		// 5 coins, plus the second win's pay of 2, makes 7.
		Assert.Equal (7, PlayerPrefs.GetInt ("Coin", 0));
		Assert.Equal ("Sugoroku", Application.loadedLevelName);
		Assert.NotNull (GameObject.Find ("player"));
	}

	[Fact]
	public void Gacha_spends_two_coins_on_a_saved_character_and_needs_two () {
		GameManager.PlusCoin (3);
		Run ("click Gacha", "wait 0.02", "click gachagacha");
		GameObject won = Assert.Single (GameObject.sceneObjects, o => o.name.EndsWith ("(Clone)"));
		int n = int.Parse (won.name.Replace ("Chara", "").Replace ("(Clone)", ""));
		Assert.InRange (n, 1, 12);
		Assert.Equal (1, PlayerPrefs.GetInt ("chara" + n, 0));
		// 3 - 2 = 1, and with one coin left the second try adds no clone.
		Assert.Equal (1, PlayerPrefs.GetInt ("Coin", 0));
		Run ("click gachagacha");
		Assert.Single (GameObject.sceneObjects, o => o.name.EndsWith ("(Clone)"));
		Assert.Equal (1, GameManager.Coin);
	}

	[Fact]
	public void The_gallery_shows_unlocked_characters_in_its_grid_and_opens_and_closes_them () {
		GameManager.CharaSave (6);
		Load ("Title");
		Run ("click Gallery", "wait 0.02");
		GameObject button = Assert.Single (GameObject.sceneObjects, o => o.name.StartsWith ("Gallery_btn"));
		Assert.Equal ("Gallery_btn6(Clone)", button.name);
		// Only the unlocked character gets a button, and button 6 stands at (-5, -7, -1).
		Assert.Equal (new Vector3 (-5, -7, -1), button.transform.localPosition);
		Run ("click Gallery_btn6(Clone)");
		Assert.Equal (new Vector3 (0, 0, -2), At ("Chara6(Clone)"));
		Run ("click Chara6(Clone)");
		// Clicking the open character removes it from the scene.
		Assert.Null (GameObject.Find ("Chara6(Clone)"));
	}
}
