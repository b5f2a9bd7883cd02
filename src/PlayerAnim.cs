/*
 * Drives the player's Animator isMove flag and watches its layer-0 state: reaching Move sets
 * isMoving, and a later Salute state clears it and sets isTile on the SugorokuController, which
 * then applies the tile's effect.
 */
using UnityEngine;

public class PlayerAnim : MonoBehaviour {
	private Animator animator;
	private int isMoveID;
	public bool isMoving;
	private SugorokuController sc;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator> ();
		isMoveID = Animator.StringToHash ("isMove");
		animator.SetBool (isMoveID, false);

		sc = GameObject.Find ("SugorokuController").GetComponent<SugorokuController> ();
	}

	void FixedUpdate() {
		AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo (0);
		if (state.shortNameHash == Animator.StringToHash ("Move")) {
			isMoving = true;
		}
		if (isMoving && state.shortNameHash == Animator.StringToHash ("Salute")) {
			isMoving = false;
			sc.isTile = true;
		}
	}

	public void isMove(){
		animator.SetBool (isMoveID, true);
	}

	public void isStop(){
		animator.SetBool (isMoveID, false);
	}
}
