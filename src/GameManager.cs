/*
 * Keeps game-wide state in static fields that the board and minigame scenes share, and persists
 * coins and unlocked characters with PlayerPrefs. Start reloads both; PlusCoin and MinusCoin
 * change Coin and save at once, while CharaSave writes only the saved flag, so the chara array
 * picks it up at the next Start.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	//StageName
	const int Title = 0;
	const int GamePlay = 1;
	const int Gacha = 2;
	private int Stage = 99;

	//GameManager
	public static int Coin = 0;
	public static int[] chara = new int[15];
	public static bool isPlaying = false;
	public static int[] GMboard = new int[51];
	public static float GMplace = 0;
	public static int GMminigame = 0;

	// Use this for initialization
	void Start () {
		Stage = Title;
		Coin = PlayerPrefs.GetInt ("Coin", 0);
		for (int i = 1; i < 16; i++) {
			// Keys are 1-based, so chara13 fills chara[12].
			chara[i-1] = PlayerPrefs.GetInt("chara" + i, 0);
		}
		isPlaying = false;
	}
	
	// Update is called once per frame
	void Update () {
		switch (Stage) {
		case Title:
			break;
		case GamePlay:
			break;
		case Gacha:
			break;
		}
		Debug.Log ("Coin:" + Coin);
	}

	public static void PlusCoin(int increase){
		Coin += increase;
		PlayerPrefs.SetInt ("Coin", Coin);
		PlayerPrefs.Save ();
	}

	public static void MinusCoin(int decrease){
		Coin -= decrease;
		PlayerPrefs.SetInt ("Coin", Coin);
		PlayerPrefs.Save ();
	}

	public static void CharaSave(int num){
		PlayerPrefs.SetInt ("chara" + num, 1);
		PlayerPrefs.Save ();
	}
}
