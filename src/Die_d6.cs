/*
 * Maps each face number of a six-sided die, 1 to 6, to a unit axis vector; any other number gives
 * Vector3.zero.
 */
using UnityEngine;

public class Die_d6 : Die{

	protected override Vector3 HitVector(int side){
		switch(side){
		case 1:
			return new Vector3(0f, 0f, 1f);
		case 2:
			return new Vector3(0f, -1f, 0f);
		case 3:
			return new Vector3(-1f, 0f, 0f);
		case 4:
			return new Vector3(1f, 0f, 0f);
		case 5:
			return new Vector3(0f, 1f, 0f);
		case 6:
			return new Vector3(0f, 0f, -1f);
		default:
			return Vector3.zero;
		}
	}
}
