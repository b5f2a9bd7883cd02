using UnityEngine;

public class Gallery_btn : MonoBehaviour {
	public GameObject chara;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The character spawns at z -2, in front of the buttons at z -1.
	/// </summary>
	void OnMouseDown() {
		Instantiate (chara, new Vector3 (0, 0, -2), Quaternion.identity);
	}
}
