using UnityEngine;

public class SpriteButton : MonoBehaviour {
	
	public string nextscene = string.Empty;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Loads the scene named in nextscene, which is set per button.
	/// </summary>
	void OnMouseDown(){
		Debug.Log("change to " + nextscene);
		Application.LoadLevel (nextscene);
	}
	
}
