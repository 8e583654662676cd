// Stand-in for the Unity engine's player loop and input devices, which are not rebuilt: the host
// (the example, the tests) presses keys, clicks and runs frames through this class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> scene = new List<GameObject>();

		internal static readonly List<KeyValuePair<Object, double>> pending = new List<KeyValuePair<Object, double>>();

		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		internal static bool clicked;

		internal static double time;

		private static readonly HashSet<KeyCode> tapped = new HashSet<KeyCode>();

		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		/// <summary>
		/// The key goes down for the next frame and is released after it.
		/// </summary>
		public static void Press(KeyCode key) {
			Engine.Hold(key);
			Engine.tapped.Add(key);
		}

		/// <summary>
		/// The key goes down for the next frame and stays held until Release.
		/// </summary>
		public static void Hold(KeyCode key) {
			if (Engine.held.Add(key)) {
				Engine.down.Add(key);
			}
		}

		public static void Release(KeyCode key) {
			Engine.held.Remove(key);
		}

		/// <summary>
		/// The left mouse button is clicked in the next frame.
		/// </summary>
		public static void Click() {
			Engine.clicked = true;
		}

		/// <summary>
		/// Runs one frame of the given seconds: due destroys, then Start for each script that has not
		/// started, then Update for each started one, skipping scripts whose object is inactive.
		/// </summary>
		public static void RunFrame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Engine.time += Time.deltaTime;
			foreach (KeyValuePair<Object, double> due in Engine.pending.Where(p => p.Value <= Engine.time).ToList()) {
				Engine.pending.Remove(due);
				Object.Destroy(due.Key);
			}

			List<MonoBehaviour> scripts = Engine.scene.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts) {
				if (Engine.Live(script) && Engine.started.Add(script)) {
					Engine.Call(script, "Start");
				}
			}

			foreach (MonoBehaviour script in scripts) {
				if (Engine.Live(script) && Engine.started.Contains(script)) {
					Engine.Call(script, "Update");
				}
			}

			Engine.down.Clear();
			Engine.held.ExceptWith(Engine.tapped);
			Engine.tapped.Clear();
			Engine.clicked = false;
		}

		private static bool Live(MonoBehaviour script) {
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Calls a script's method by name, as the engine sends messages; an exception is printed
		/// and the frame goes on.
		/// </summary>
		internal static void Call(MonoBehaviour script, string methodName, params object[] args) {
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke(script, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
		}
	}
}
