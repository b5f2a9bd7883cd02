using UnityEngine;

public class ThrowDiceButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		SugorokuController sc = GameObject.Find("SugorokuController").GetComponent<SugorokuController>();
		// isDice blocks a second throw until the turn resets.
		if(!sc.isDice){
			sc.isDice = true;
			sc.RollDice();
		}
		Debug.Log("ThrowDiceButtonPushed!!!");
	}
}
