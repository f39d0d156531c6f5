// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform): only the members that the game calls. The player loop that drives
// them is in PlayerLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class GameObject : Object {
		bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Calls no Awake here, unlike Unity, which awakens a behaviour added to an active object.
		/// </summary>
		internal Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null);
		}

		/// <summary>
		/// Calls the method of that name on every component, with the value where it takes one.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			bool received = false;
			foreach (Component component in components.ToArray()) {
				received |= PlayerLoop.Call(component, methodName, value);
			}
			if (!received) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) {
			PlayerLoop.StartCoroutine(routine);
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		/// <summary>
		/// Starts at zero in this stub, where Unity starts a new Transform at scale one.
		/// </summary>
		public Vector3 localScale;

		public Transform parent {
			get { return parentTransform; }
			// Keeps the local position here; Unity keeps the world position instead.
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public Transform FindChild(string name) {
			return children.Find(c => c.gameObject.name == name);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class Random {
	}
}

namespace UnityEngine.UI {
}
