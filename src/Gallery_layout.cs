using UnityEngine;

public class Gallery_layout : MonoBehaviour {
	public GameObject[] btn = new GameObject[15];

	// Use this for initialization
	void Start () {
		// Five columns by three rows with index j*3+i, so column 1, row 2 is slot 5. Only slots
		// with value 1 get a button.
		for (int i = 0; i < 3; i++) {
			for (int j = 0; j < 5; j++) {
				if(GameManager.chara[j*3 + i] == 1){
					Instantiate (btn [j*3 + i], new Vector3 (-10 + j * 5, 3 - i*5, -1), Quaternion.identity);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
