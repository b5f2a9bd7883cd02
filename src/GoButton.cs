using UnityEngine;

public class GoButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		Debug.Log("GoButtonPushed!!!");
		SugorokuController sc = GameObject.Find("SugorokuController").GetComponent<SugorokuController>();
		// Clicks are ignored until the die has settled and set isMoveButton.
		if(sc.isMoveButton){
			sc.isMove = true;
			sc.SetNextPlace();

		}
	}
}
