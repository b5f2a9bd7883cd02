// Stands in for Unity's engine here: the scene is a plain list of objects, and nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Clones a GameObject with copies of its components into the scene.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject;
			GameObject clone = new GameObject (source.name + "(Clone)");
			clone.transform.localPosition = position;
			clone.transform.rotation = rotation;
			foreach (Component c in source.components) {
				Component copy = (Component)c.MemberwiseClone ();
				copy.gameObject = clone;
				clone.components.Add (copy);
			}
			return clone as T;
		}

		public static void Destroy (Object obj) {
			GameObject.sceneObjects.Remove (obj as GameObject);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
	}

	/// <summary>
	/// A new GameObject joins the scene; a prefab is one the host takes out of it again.
	/// </summary>
	public class GameObject : Object {
		public static List<GameObject> sceneObjects = new List<GameObject> ();
		public Transform transform = new Transform ();
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform.gameObject = this;
			sceneObjects.Add (this);
		}

		public static GameObject Find (string name) {
			return sceneObjects.Find (o => o.name == name);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public Component GetComponent (Type type) {
			return components.Find (c => type.IsInstanceOfType (c));
		}

		public T GetComponent<T> () {
			return (T)(object)GetComponent (typeof (T));
		}

		public T GetComponentInChildren<T> () {
			return GetComponent<T> ();
		}

		/// <summary>
		/// Calls the named method, private ones too, on each component that has it.
		/// </summary>
		public void SendMessage (string methodName) {
			foreach (Component c in components.ToArray ()) {
				MethodInfo method = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke (c, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
			}
		}
	}
}
