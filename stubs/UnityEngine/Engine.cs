// Stand-in for the rest of the Unity engine that the game calls: math, time, input, waits,
// Application, Debug, WWW, audio and the Android bridge. What the engine or the device would do
// on screen is said through Debug.Log, which the player prints.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public static class Time {
		public static float deltaTime { get { return PlayerLoop.deltaTime; } }
		public static float time { get { return PlayerLoop.frame * PlayerLoop.deltaTime; } }
	}

	public enum KeyCode { A, Escape }

	public static class Input {
		/// <summary>The key tapped in this frame: it goes down and up within it.</summary>
		internal static KeyCode? tapped;

		public static bool GetKeyDown(KeyCode key) {
			return tapped == key;
		}

		public static bool GetKeyUp(KeyCode key) {
			return tapped == key;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
		public bool isDone { get; internal set; }
	}

	public static class Application {
		internal static bool quit;

		public static void Quit() {
			Debug.Log("Application.Quit");
			quit = true;
		}

		/// <summary>No scene exists here: it says which one it loads and is done.</summary>
		public static AsyncOperation LoadLevelAsync(string name) {
			Debug.Log("Application.LoadLevelAsync " + name);
			return new AsyncOperation { isDone = true };
		}
	}

	public static class Debug {
		internal static readonly List<string> said = new List<string>();

		public static void Log(object message) {
			said.Add("" + message);
		}
	}

	/// <summary>A real HTTP POST, finished before the constructor returns.</summary>
	public class WWW {
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public readonly string error;
		public readonly string text;
		public bool isDone { get { return true; } }

		public WWW(string url, byte[] postData) {
			try {
				HttpResponseMessage response = client.PostAsync(url, new ByteArrayContent(postData)).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode) {
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) {
				error = (e.InnerException ?? e).Message;
			}
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) {
			Debug.Log("AudioSource.PlayOneShot " + clip.name);
		}
	}

	/// <summary>The device: says which Java method is called with which arguments.</summary>
	public class AndroidJavaObject {
		protected readonly string className;

		public AndroidJavaObject(string className) {
			this.className = className;
		}

		public void Call(string methodName, params object[] args) {
			Debug.Log("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject {
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}
