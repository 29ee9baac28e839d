// Stand-in for the Unity engine's own part: the scene and the frame loop that calls the scripts'
// Awake, Start, FixedUpdate, Invoke and Update as Unity does. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		const double frameTime = 0.02;

		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<AsyncOperation> loading = new List<AsyncOperation> ();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode> ();
		static readonly List<Invocation> invocations = new List<Invocation> ();
		static double time;

		class Invocation {
			public MonoBehaviour behaviour;
			public string methodName;
			public double due;
		}

		//runs one frame of 0.02 s of game time
		public static void Frame () {
			keysDown.UnionWith (keysPressed);
			keysPressed.Clear ();

			//an async load rises by 0.1 a frame up to 0.9, then the level is loaded
			foreach (AsyncOperation operation in loading.ToArray ()) {
				if (operation.frames < 9) {
					operation.frames++;
				} else {
					Application.loadedLevel = operation.level;
					loading.Remove (operation);
				}
			}

			//every Awake of the active objects before any Start, as when a scene loads
			foreach (MonoBehaviour behaviour in behaviours ()) {
				if (!behaviour.awake && behaviour.gameObject.activeSelf) {
					behaviour.awake = true;
					call (behaviour, "Awake");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours ()) {
				if (behaviour.awake && !behaviour.started && runs (behaviour)) {
					behaviour.started = true;
					call (behaviour, "Start");
				}
			}

			if (Time.timeScale > 0) {
				each ("FixedUpdate");
			}

			time += frameTime * Time.timeScale;
			List<Invocation> due = invocations.Where (i => i.due <= time + 0.000001).OrderBy (i => i.due).ToList ();
			foreach (Invocation invocation in due) {
				//a CancelInvoke by an earlier call drops the later ones
				if (invocations.Remove (invocation)) {
					call (invocation.behaviour, invocation.methodName);
				}
			}

			each ("Update");
			keysDown.Clear ();
		}

		//runs that many seconds of frames
		public static void Run (float seconds) {
			int frames = (int)Math.Round (seconds / frameTime);
			for (int i = 0; i < frames; i++) {
				Frame ();
			}
		}

		//GetKeyDown is true during the next frame
		public static void PressKey (KeyCode key) {
			keysPressed.Add (key);
		}

		//an empty scene with nothing pending and time running
		public static void Clear () {
			scene.Clear ();
			invocations.Clear ();
			loading.Clear ();
			keysPressed.Clear ();
			Time.timeScale = 1f;
		}

		internal static void invoke (MonoBehaviour behaviour, string methodName, float seconds) {
			invocations.Add (new Invocation { behaviour = behaviour, methodName = methodName, due = time + seconds });
		}

		internal static void cancelInvoke (MonoBehaviour behaviour) {
			invocations.RemoveAll (i => i.behaviour == behaviour);
		}

		//a message runs only on an active object's enabled behaviours
		internal static void send (Component component, string methodName, params object[] args) {
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour && runs (behaviour)) {
				call (behaviour, methodName, args);
			}
		}

		static bool runs (MonoBehaviour behaviour) {
			return behaviour.enabled && behaviour.gameObject.activeSelf;
		}

		static void each (string methodName) {
			foreach (MonoBehaviour behaviour in behaviours ()) {
				if (behaviour.started) {
					send (behaviour, methodName);
				}
			}
		}

		static List<MonoBehaviour> behaviours () {
			return scene.ToArray ().SelectMany (obj => obj.components.OfType<MonoBehaviour> ()).ToList ();
		}

		//the message by name, private or public
		static void call (MonoBehaviour behaviour, string methodName, params object[] args) {
			MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}
