using UnityEngine;

/// <summary>
/// A die whose sides each point along a local direction.
/// </summary>
public abstract class Die : MonoBehaviour {

	/// <summary>
	/// The side pointing most nearly up. Sides are counted from 1 until HitVector gives zero, so
	/// any die can use this.
	/// </summary>
	public int value {
		get {
			int side = 0;
			float up = float.MinValue;
			Vector3 hit;
			for (int i = 1; (hit = HitVector (i)) != Vector3.zero; i++) {
				float y = (transform.rotation * hit).y;
				if (y > up) {
					up = y;
					side = i;
				}
			}
			return side;
		}
	}

	public bool rolling {
		get {
			return GetComponent<Rigidbody> ().velocity.magnitude > 0;
		}
	}

	protected abstract Vector3 HitVector(int side);
}
