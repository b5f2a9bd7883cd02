/*
 * Runs a pick-a-sushi minigame with three sushi, one of which is the losing pick. SushiScript
 * clicks set the static isAtari or isHazure flags, which Update reads each frame: a win adds to
 * SushiCoin, shows the result for a second and starts a new round, and a loss shows the result and
 * loads Title after a second. SushiCoin reaches GameManager only through GameQuit, which
 * QuitButton calls before changing scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SushiController : MonoBehaviour {
	private static int maxSushi = 3;
	private int Wasabi;
	private string sushiName;
	/// <summary>
	/// Static so SushiScript can set them; GameReset clears them, which matters because statics
	/// keep their values across scene loads.
	/// </summary>
	public static bool isAtari;
	public static bool isHazure;
	private float goTimer = 1;
	private float Timer;
	private GameObject readyObj;
	private GameObject atariObj;
	private GameObject hazureObj;
	private GameObject sushi0Obj;
	private GameObject sushi1Obj;
	private GameObject sushi2Obj;
	private GameObject quitbutton;

	private int SushiCoin;			//ある寿司食ったのかコイン相当分もらえる
	private bool isCoin;
	private bool isPlayed;
	public Sprite[] sushi = new Sprite[15];
	public Text scoreText;


	// Use this for initialization
	void Start () {
		Timer = goTimer;
		SushiCoin = 0;
		isPlayed = false;
		quitbutton = GameObject.Find ("QuitButton");
		quitbutton.transform.localPosition = new Vector3 (5.5F, -15, 0);
		readyObj = GameObject.Find ("Ready");
		readyObj.transform.localPosition = new Vector3 (0, 4, 0);
		atariObj = GameObject.Find ("Atari");
		atariObj.transform.localPosition = new Vector3 (0, -15, 0);
		hazureObj = GameObject.Find ("Hazure");
		hazureObj.transform.localPosition = new Vector3 (0, -15, 0);
		sushi0Obj = GameObject.Find ("Sushi0");
		sushi0Obj.transform.localPosition = new Vector3 (-5.5F, -15, 0);
		sushi1Obj = GameObject.Find ("Sushi1");
		sushi1Obj.transform.localPosition = new Vector3 (0, -15, 0);
		sushi2Obj = GameObject.Find ("Sushi2");
		sushi2Obj.transform.localPosition = new Vector3 (5.5F, -15, 0);
		GameReset ();
	}
	
	// Update is called once per frame
	void Update () {
		if (isAtari) {
			if(!isPlayed){
				isPlayed = true;
				// The quit button stays hidden until the first win.
				quitbutton.transform.localPosition = new Vector3 (5.5F, 4, 0);
			}
			if(!isCoin){
				// isCoin limits this to once per round, so winnings go 1, 2, 4, 8 over successive
				// wins.
				if(SushiCoin == 0){
					SushiCoin = 1;
				}else{
					SushiCoin = SushiCoin*2;
				}
				isCoin = true;
			}
			Timer -= Time.deltaTime;
			atariObj.transform.localPosition = new Vector3 (0, 0, 0);
			// Ready and the sushi are moved down to y -15 each frame while a result shows.
			SushiDontClick();
			if(Timer < 0){
				atariObj.transform.localPosition = new Vector3 (0, -15, 0);
				Timer = goTimer;
				GameReset();
			}
		}
		if (isHazure) {
			Timer -= Time.deltaTime;
			hazureObj.transform.localPosition = new Vector3 (0, 0, 0);
			SushiDontClick();
			if(Timer < 0){
				// A loss leaves without GameQuit, so this run's SushiCoin is not added to
				// GameManager.Coin.
				Application.LoadLevel("Title");
			}
		}
		scoreText.text = "     x " + GameManager.Coin +  "\n稼いだコイン:" + SushiCoin;
		Debug.Log ("Timer:" + Timer + "\tCoin:" + SushiCoin + "\tWasabi:" + Wasabi + "\tisHazure:" + isHazure + "\tisAtari" + isAtari);
	}

	void GameReset(){
		// Integer Random.Range excludes maxSushi, so Wasabi is 0, 1 or 2; that sushi loses and the
		// other two win.
		Wasabi = Random.Range (0, maxSushi);		//はずれ用のサビをランダム決定
		//あたり、はずれの設定
		for (int i = 0; i < maxSushi; i++) {
			sushiName = "Sushi" + i;
			SushiScript sc = GameObject.Find (sushiName).GetComponent<SushiScript>();
			if (i == Wasabi) {
				sc.isAtari = false;
			}else{
				sc.isAtari = true;
			}
			SpriteRenderer sn = GameObject.Find (sushiName).GetComponent<SpriteRenderer>();
			// Each sushi gets one of the 15 sprites at random, independently of which one wins.
			sn.sprite = sushi[Random.Range(0, 15)];
		}
		isHazure = false;
		isAtari = false;
		isCoin = false;
		readyObj.transform.localPosition = new Vector3 (0, 4, 0);
		sushi0Obj.transform.localPosition = new Vector3 (-5.5F, 0, 0);
		sushi1Obj.transform.localPosition = new Vector3 (0, 0, 0);
		sushi2Obj.transform.localPosition = new Vector3 (5.5F, 0, 0);
	}

	void SushiDontClick(){
		readyObj.transform.localPosition = new Vector3 (0, -15, 0);
		sushi0Obj.transform.localPosition = new Vector3 (-5.5F, -15, 0);
		sushi1Obj.transform.localPosition = new Vector3 (0, -15, 0);
		sushi2Obj.transform.localPosition = new Vector3 (5.5F, -15, 0);
	}

	public void GameQuit(){
		GameManager.PlusCoin (SushiCoin);
	}
}
