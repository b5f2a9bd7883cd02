using UnityEngine;

public class SushiScript : MonoBehaviour {
	public bool isAtari;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only reports the click; SushiController handles the result.
	/// </summary>
	void OnMouseDown(){
		Debug.Log ("Sushi OnMouseDown");
		if (isAtari) {
			SushiController.isAtari = true;
		} else {
			SushiController.isHazure = true;
		}
	}
}
