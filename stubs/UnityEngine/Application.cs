// Stand-in for the Unity engine (not Unity itself): scenes, the frame loop, coroutines, time,
// input and the console. The host (the program that plays the Unity player's part) registers the
// scene builders, presses inputs and runs the frames; no script calls those members.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Application {
		static Dictionary<int, System.Action> levels = new Dictionary<int, System.Action>();
		static int pendingLevel = -1;
		internal static List<Coroutine> coroutines = new List<Coroutine>();

		public static int loadedLevel { get; private set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) {
			pendingLevel = index;
		}

		// Host: the builder that makes scene index's objects.
		public static void AddLevel(int index, System.Action build) {
			levels[index] = build;
		}

		// Host: one frame. Start before a behaviour's first Update, then Update on every live
		// behaviour, then the coroutines that are due, then a requested level load.
		public static void RunFrame() {
			Time.frameCount++;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all.ToArray()) {
				behaviours.AddRange(go.GetComponents<MonoBehaviour>());
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b && !b.started) {
					b.started = true;
					b.SendMessageTo("Start");
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b) {
					b.SendMessageTo("Update");
				}
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (coroutines.Contains(c) && c.Due() && !c.Step()) {
					coroutines.Remove(c);
				}
			}
			Input.pressed.Clear();
			if (pendingLevel >= 0) {
				int index = pendingLevel;
				pendingLevel = -1;
				foreach (GameObject go in GameObject.all.ToArray()) {
					if (go.transform.parent == null) {
						Object.Destroy(go);
					}
				}
				coroutines.Clear();
				loadedLevel = index;
				levels[index]();
			}
		}

		// Host: frames for the given seconds of game time.
		public static void Run(float seconds) {
			for (float t = 0; t < seconds; t += Time.deltaTime) {
				RunFrame();
			}
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		IEnumerator routine;
		int resumeFrame;
		float resumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Due() {
			return Time.frameCount >= resumeFrame && Time.time >= resumeTime;
		}

		// One step to the next yield; false once the routine has ended or failed.
		internal bool Step() {
			try {
				if (!routine.MoveNext()) {
					return false;
				}
			} catch (Exception e) {
				Debug.LogException(e);
				return false;
			}
			resumeFrame = Time.frameCount + 1;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeTime = wait == null ? 0 : Time.time + wait.seconds;
			return true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get { return 0.05f; } }
		public static int frameCount { get; internal set; }
	}

	public static class Input {
		internal static Dictionary<string, float> pressed = new Dictionary<string, float>();

		// Host: presses a button, or an axis with its value, for the next frame.
		public static void Press(string name, float value = 1) {
			pressed[name] = value;
		}

		public static bool GetButtonDown(string buttonName) {
			return pressed.ContainsKey(buttonName);
		}

		public static float GetAxisRaw(string axisName) {
			float value;
			return pressed.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}

		public static void LogException(Exception exception) {
			Console.WriteLine("Exception: " + exception);
		}
	}
}
