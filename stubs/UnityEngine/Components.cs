// Stands in for Unity's engine here: components that keep their values, with no physics and no drawing.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// The velocity stays as it is set: nothing falls or slows down.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;

		public void AddForce (Vector3 force) {
			velocity += force;
		}
	}

	/// <summary>
	/// The controller asset is not rebuilt: the scene gives the first state and, for each bool
	/// value, the state it moves to from any other.
	/// </summary>
	public class Animator : Behaviour {
		public string state;
		public List<(string parameter, bool value, string to)> transitions = new List<(string, bool, string)> ();

		public static int StringToHash (string name) {
			return name.GetHashCode ();
		}

		public void SetBool (int id, bool value) {
			foreach (var t in transitions) {
				if (StringToHash (t.parameter) == id && t.value == value) {
					state = t.to;
				}
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo { shortNameHash = StringToHash (state) };
		}
	}

	public struct AnimatorStateInfo {
		public int shortNameHash;
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}
}
