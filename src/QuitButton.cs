using UnityEngine;

public class QuitButton : MonoBehaviour {

	public string nextscene = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		Debug.Log("change to " + nextscene);
		SushiController sc = GameObject.Find ("SushiController").GetComponent<SushiController>();
		// Winnings are banked before the scene changes.
		sc.GameQuit ();
		Application.LoadLevel (nextscene);
	}
}
