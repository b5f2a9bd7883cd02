using UnityEngine;

public class Chara_close : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Clicking the enlarged character removes it, leaving the gallery grid.
	/// </summary>
	void OnMouseDown() {
		Debug.Log("chara pushed");
		Destroy (gameObject);
	}
}
