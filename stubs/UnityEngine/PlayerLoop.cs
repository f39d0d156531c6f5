// Stand-in for the Unity player loop, the host's part: loads a scene by filling its serialized
// fields, calls Awake, Start and Update, and steps coroutines on fixed game time, so that runs
// repeat exactly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class PlayerLoop {
		public const float deltaTime = 0.02f;
		public static int frame { get; private set; }
		public static List<GameObject> roots = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Routine {
			public IEnumerator body;
			public int frame;
			public float until;
		}

		public static bool idle { get { return routines.Count == 0; } }

		/// <summary>
		/// Loads a scene: fills every null serialized field of a component, GameObject, Transform or
		/// AudioClip type with a new child named after it, sets the scene's own data, then calls Awake.
		/// </summary>
		public static void Load(GameObject[] sceneRoots, Action sceneData) {
			roots = new List<GameObject>(sceneRoots);
			routines.Clear();
			started.Clear();
			List<Component> all = Components(false);
			for (int i = 0; i < all.Count; i++) {
				foreach (FieldInfo field in all[i].GetType().GetFields(members)) {
					if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && field.GetValue(all[i]) == null) {
						object value = Create(field, all[i].transform);
						field.SetValue(all[i], value);
						if (value is Component component && !(value is Transform)) {
							all.Add(component);
						}
					}
				}
			}
			sceneData();
			foreach (Component component in all) {
				Call(component, "Awake", null);
			}
		}

		static object Create(FieldInfo field, Transform parent) {
			Type type = field.FieldType;
			if (type == typeof(AudioClip)) {
				return new AudioClip { name = field.Name };
			}
			if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) {
				return null;
			}
			GameObject child = new GameObject(field.Name);
			child.transform.parent = parent;
			if (type == typeof(GameObject)) {
				return child;
			}
			return type == typeof(Transform) ? child.transform : child.AddComponent(type);
		}

		/// <summary>The components of the scene, of active objects only when asked.</summary>
		static List<Component> Components(bool activeOnly) {
			List<Component> found = new List<Component>();
			Stack<Transform> open = new Stack<Transform>();
			for (int i = roots.Count - 1; i >= 0; i--) {
				open.Push(roots[i].transform);
			}
			while (open.Count > 0) {
				Transform t = open.Pop();
				if (activeOnly && !t.gameObject.activeSelf) {
					continue;
				}
				found.AddRange(t.gameObject.components);
				for (int i = t.children.Count - 1; i >= 0; i--) {
					open.Push(t.children[i]);
				}
			}
			return found;
		}

		/// <summary>One frame: Start once and Update on active objects, then the coroutines.</summary>
		public static void Frame() {
			frame++;
			foreach (Component component in Components(true)) {
				if (started.Add(component)) {
					Call(component, "Start", null);
				}
				Call(component, "Update", null);
			}
			Input.tapped = null;
			foreach (Routine routine in routines.ToArray()) {
				if (Ready(routine) && !Step(routine)) {
					routines.Remove(routine);
				}
			}
		}

		internal static void StartCoroutine(IEnumerator body) {
			Routine routine = new Routine { body = body };
			if (Step(routine)) {
				routines.Add(routine);
			}
		}

		static bool Ready(Routine routine) {
			if (routine.frame >= frame) {
				return false;
			}
			switch (routine.body.Current) {
				case WaitForSeconds _:
				return Time.time >= routine.until;
				case AsyncOperation operation:
				return operation.isDone;
				case WWW www:
				return www.isDone;
			}
			return true;
		}

		/// <summary>Runs the coroutine to its next yield; false when it has ended.</summary>
		static bool Step(Routine routine) {
			try {
				if (!routine.body.MoveNext()) {
					return false;
				}
			}
			catch (Exception e) {
				Debug.Log("Exception: " + e);
				return false;
			}
			routine.frame = frame;
			if (routine.body.Current is WaitForSeconds wait) {
				routine.until = Time.time + wait.seconds;
			}
			return true;
		}

		/// <summary>
		/// Calls the named method on a component, with the value where it takes one; false when the
		/// component has no such method. An exception is logged, as Unity does, and the game goes on.
		/// </summary>
		internal static bool Call(Component target, string name, object value) {
			(Type, string) key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo[] found)) {
				found = Array.FindAll(target.GetType().GetMethods(members), m => m.Name == name && m.GetParameters().Length <= 1);
				methods[key] = found;
			}
			MethodInfo method = Array.Find(found, m => m.GetParameters().Length == (value == null ? 0 : 1)) ?? Array.Find(found, m => m.GetParameters().Length == 0);
			if (method == null) {
				return false;
			}
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e) {
				Debug.Log("Exception: " + e.InnerException);
			}
			return true;
		}
	}
}
