/*
 * Runs the board scene: builds or restores a 51-tile board, then cycles through rolling a physics
 * die, moving the player and applying the tile landed on. ThrowDiceButton starts the roll,
 * FixedUpdate waits for the die to stop and raises isMoveButton, GoButton calls SetNextPlace, Move
 * walks the player while PlayerAnim reports isMoving, and PlayerAnim sets isTile at Salute. Board,
 * place and minigame are copied into GameManager statics before leaving for another scene and read
 * back on return.
 */
using UnityEngine;
using UnityEngine.UI;

public class SugorokuController : MonoBehaviour {
	public GameObject tile;			//ふつうのマス
	public GameObject cointile;
	public GameObject raretile;
	public GameObject gametile;
	public GameObject bosstile;
	public GameObject dice;			//サイコロ
	public GameObject dicewall;		//サイコロが飛ばないようにする壁
	public GameObject player;
	public GameObject threecoin;
	public GameObject Rare13;
	public GameObject Rare14;
	public GameObject Rare15;
	private int maxboard = 51;		//盤面の長さ
	/// <summary>
	/// Tile codes: 0 plain, 1 coin, 2 rare, 3 minigame, 4 boss; tile i sits at z = i.
	/// </summary>
	private int[] board = new int[51];		//盤面の中身
	private int dicenum;					//サイコロの数
	private float place;						//今の場所
	/// <summary>
	/// Number of minigame tiles already reached; the next one is at minigame * 10 + 10.
	/// </summary>
	private int minigame;					//今まで越えたゲームマスの数
	public bool isMove;						//移動するかどうか
	public bool isDice;						//サイコロ投げる判定
	public bool isMoveButton;				//動かすボタンを表示させるための判定
	public bool isTile;						//マスに止まったという判定
	private float buttonposy = 1;		//ボタンを表示するy座標
	private float buttonposhidey = -15;	//消す場合のy座標
	private PlayerAnim playeranim;
	/// <summary>
	/// Score-text copy of the coins, started from GameManager.Coin and raised by the same amounts.
	/// </summary>
	public static int Coin = 0;
	private bool isPlaying;

	public GameObject gobutton;			//動かすボタン
	public GameObject dicebutton;		//サイコロ投げるボタン


	public Text scoreText;
	private float timer;
	private bool setTimer;


	// Use this for initialization
	void Start () {
		Coin = GameManager.Coin;
		isPlaying = GameManager.isPlaying;
		playeranim = player.GetComponentInChildren<PlayerAnim> ();
		// On first entry GameManager.isPlaying is false, so a fresh board is built and saved;
		// after another scene the saved board and position are restored instead.
		if (!isPlaying) {
			GameReset ();
			MakeBoard ();
			SaveBoard ();
			isPlaying = true;
			GameManager.isPlaying = true;
		} else {
			LoadBoard();
		}
	}
	
	void FixedUpdate () {
		scoreText.text = "     x " + Coin;
		timer -= Time.deltaTime;
		// Q deletes every PlayerPrefs key, including coins and unlocked characters, and zeroes
		// both coin counts.
		if (Input.GetKeyUp(KeyCode.Q)){
			GameReset ();
			PlayerPrefs.DeleteAll();
			Coin = GameManager.Coin = 0;
		}
		if (isDice) {
			dicebutton.transform.localPosition = new Vector3 (0, buttonposhidey, place + 1);
			// RollDice sets timer to 1, so the die is read only after a second and once its
			// velocity is exactly zero.
			if (timer < 0) {
				Vector3 velo = dice.GetComponent<Rigidbody>().velocity;
				if (velo.magnitude == 0){
					dicenum = dice.GetComponent<Die_d6>().value;
					isMoveButton = true;
				}
			}
		} else {
			dicebutton.transform.localPosition = new Vector3 (0, buttonposy, place + 1);
		}
		if(isMoveButton){
			gobutton.transform.localPosition = new Vector3 (0, buttonposy, place + 1);
			dicewall.transform.localPosition = new Vector3 (0, buttonposhidey, place + 1);
		}else{
			gobutton.transform.localPosition = new Vector3 (0, buttonposhidey, place + 1);
		}
		if (isMove) {
			Move (dicenum);
			gobutton.transform.localPosition = new Vector3 (0, buttonposhidey, place + 1);
		}

		if (isTile) {
			Debug.Log("board:" + board[(int)place]);
			// setTimer makes the tile effect run once per landing; the 2-second timer keeps it on
			// screen before the turn flags are cleared.
			if (!setTimer) {
				timer = 2;
				setTimer = true;
				switch (board [(int)place]) {
				case 0:			//ふつう
					break;
				case 1:			//コイン
					Coin += 3;
					GameManager.PlusCoin(3);
					Instantiate (threecoin, new Vector3 (0.1f, buttonposy, place), Quaternion.identity);
					break;
				case 2:			//レア
					// Integer Random.Range excludes 4: 3 gives Rare13 (1 in 4), 2 gives Rare14 (1
					// in 4), 0 or 1 gives Rare15 (2 in 4).
					int ram = Random.Range (0, 4);
					//確率で一番強い
					if(ram > 2){
						Instantiate (Rare13, new Vector3 (0.1f, buttonposy, place), Quaternion.identity);
						GameManager.CharaSave(13);
					}
					else if(ram > 1){
						Instantiate (Rare14, new Vector3 (0.1f, buttonposy, place), Quaternion.identity);
						GameManager.CharaSave(14);
					}
					else{
						Instantiate (Rare15, new Vector3 (0.1f, buttonposy, place), Quaternion.identity);
						GameManager.CharaSave(15);
					}
					break;
				case 3:			//ミニゲーム
					break;
				case 4:			//ボス
					break;
				}
			}
			if(timer < 0){
				isMove = isMoveButton = isDice = isTile = setTimer = false;
				if(board [(int)place] == 3){
					SaveBoard();
					Application.LoadLevel("GamePlay");
				}
				if(board [(int)place] == 4){
					SaveBoard();
					Application.LoadLevel("AfterStory");
				}
			}
		}
	}

	//コインマスなどの配置をランダムで設定
	void MakeBoard(){
		// Pool for each 10-tile block: three coin, one rare, five plain; reshuffling keeps those
		// counts in every block.
		int[] tilerondam = new int[] {1,1,1,2,0,0,0,0,0};
		board [0] = 0;	//スタート
		//10マスたくさん作成
		for (int j = 0; j < maxboard / 10; j++) {
			System.Random rng = new System.Random ();
			int n = tilerondam.Length;
			while (n > 1) {
				n--;
				int k = rng.Next (n + 1);
				int value = tilerondam [k];
				tilerondam [k] = tilerondam [n];
				tilerondam [n] = value;
			}
			for (int i = 0; i < 9; i++) {
				board [j * 10 + i + 1] = tilerondam[i];
			}
			board [j * 10 + 10] = 3;	//ゲームマス
		}
		board [50] = 4;	//ボスマス
		
		//実際に作る
		for (int i = 0; i < maxboard; i++) {
			if (board [i] == 0) {
				Instantiate (tile, new Vector3 (0, 0, i * 1), Quaternion.identity);
			}
			if (board [i] == 1) {
				Instantiate (cointile, new Vector3 (0, 0, i * 1), Quaternion.identity);
			}
			if (board [i] == 2) {
				Instantiate (raretile, new Vector3 (0, 0, i * 1), Quaternion.identity);
			}
			if (board [i] == 3) {
				Instantiate (gametile, new Vector3 (0, 0, i * 1), Quaternion.identity);
			}
			if (board[i] == 4) {
				Instantiate (bosstile, new Vector3(0, 0, i * 1), Quaternion.identity);
			}
		}
	}

	//サイコロ投げる
	public void RollDice(){
		//ランダムな形にして置く
		dicewall.transform.localPosition = new Vector3 (0, 0, place + 1);
		dice.transform.localPosition = new Vector3 (0, 5, place + 1);
		dice.transform.rotation = Random.rotation;
		timer = 1;
		Debug.Log ("RollDice isDice:" + isDice + "------------------------");
	}

	//次の場所に移動
	public void SetNextPlace(){
		playeranim.isMove();
		place += dicenum;
		//ゲームマス超えてたら、その前に止まる
		if (place >= minigame * 10 + 10) {
			place = minigame * 10 + 10;
			minigame++;
		}
	}

	//カクっと移動
	void Move(int num){
		Vector3 move = player.transform.localPosition;
		// Moves only after PlayerAnim has seen Move; a roll of 1 steps 0.02 per FixedUpdate,
		// larger rolls 0.05.
		if (playeranim.isMoving) {
			if(num < 2){
				move.z += 0.02f;
			}else{
				move.z += 0.05f;
			}
			if (move.z > place) {
				move.z = place;
				playeranim.isStop();
			}
		}
		player.transform.localPosition = move;
	}

	//リセット処理
	void GameReset(){
		dicenum = 0;
		place = 0;
		minigame = 0;
		isMove = false;
		isDice = false;
		isMoveButton = false;
		isTile = false;
		setTimer = false;
		timer = 0;
		player.transform.localPosition = new Vector3 (0, 0, 0);
		dicebutton.transform.localPosition = new Vector3 (0, buttonposhidey, place + 1);
		gobutton.transform.localPosition = new Vector3 (0, buttonposhidey, place + 1);
		dicewall.transform.localPosition = new Vector3 (0, buttonposhidey, place + 1);
	}

	void SaveBoard(){
		for (int i = 0; i < maxboard; i++) {
			GameManager.GMboard[i] = board[i];
		}
		GameManager.GMplace = place;
		GameManager.GMminigame = minigame;
	}

	void LoadBoard(){
		for (int i = 0; i < maxboard; i++) {
			board[i] = GameManager.GMboard[i];
		}
		place = GameManager.GMplace;
		player.transform.localPosition = new Vector3 (0, 0, place);
		minigame = GameManager.GMminigame;
		for (int i = 0; i < maxboard; i++) {
			if (board [i] == 0) {
				Instantiate (tile, new Vector3 (0, 0, i * 1), Quaternion.identity);
			}
			if (board [i] == 1) {
				Instantiate (cointile, new Vector3 (0, 0, i * 1), Quaternion.identity);
			}
			if (board [i] == 2) {
				Instantiate (raretile, new Vector3 (0, 0, i * 1), Quaternion.identity);
			}
			if (board [i] == 3) {
				Instantiate (gametile, new Vector3 (0, 0, i * 1), Quaternion.identity);
			}
			if (board[i] == 4) {
				Instantiate (bosstile, new Vector3(0, 0, i * 1), Quaternion.identity);
			}
		}
	}
}
