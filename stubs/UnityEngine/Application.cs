// Stand-in for the Unity engine's Application, AsyncOperation, Time and Input. There are no scene
// files: a load only records the scene index. Not Unity.
using System;

namespace UnityEngine {

	public static class Application {
		public static int loadedLevel;

		public static void LoadLevel (int index) {
			loadedLevel = index;
			Console.WriteLine ("Application.LoadLevel " + index);
		}

		//Engine raises its progress frame by frame, then sets loadedLevel
		public static AsyncOperation LoadLevelAsync (int index) {
			AsyncOperation operation = new AsyncOperation { level = index };
			Engine.loading.Add (operation);
			return operation;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("Application.OpenURL " + url);
		}

		public static void Quit () {
			Console.WriteLine ("Application.Quit: the game quits");
		}
	}

	public class AsyncOperation {
		internal int level;
		internal int frames;

		public float progress {
			get { return frames / 10f; }
		}
	}

	public static class Time {
		public static float timeScale = 1f;
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.keysDown.Contains (key);
		}
	}
}
