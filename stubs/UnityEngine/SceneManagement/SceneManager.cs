// Stand-in for UnityEngine.SceneManagement. There are no scene files: a scene that the host knows is a
// builder registered in Engine.Scenes, which makes the scene's root GameObjects. Loading runs at the
// start of the next frame, as Unity's does. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		internal readonly int handle;
		internal Scene(int handle) { this.handle = handle; }
		internal static readonly Scene DontDestroy = new Scene(-1);
		internal static readonly Scene Asset = new Scene(-2);
		internal bool IsAsset { get { return handle == -2; } }

		public string name { get { return Engine.SceneName(handle); } }
		public bool isLoaded { get { return Engine.SceneLoaded(handle); } set { } }
		public bool IsValid() { return handle != 0 && handle != -2; }
		public GameObject[] GetRootGameObjects()
		{
			int h = handle;
			return Engine.SceneRoots().Where(g => g.scene.handle == h).ToArray();
		}
		public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
		public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
		public override bool Equals(object other) { return other is Scene s && s.handle == handle; }
		public override int GetHashCode() { return handle; }
	}

	public static class SceneManager
	{
		/// Called when a scene has been loaded, after its objects' Awake and OnEnable.
		public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		internal static void OnLoaded(Scene scene, LoadSceneMode mode) { sceneLoaded?.Invoke(scene, mode); }

		public static int sceneCount { get { return Engine.loadedScenes.Count; } }
		public static Scene GetSceneAt(int index) { return new Scene(Engine.loadedScenes[index].handle); }
		public static Scene GetActiveScene() { return new Scene(Engine.activeScene); }
		public static bool SetActiveScene(Scene scene)
		{
			if (!Engine.SceneLoaded(scene.handle)) return false;
			Engine.activeScene = scene.handle;
			return true;
		}
		public static Scene GetSceneByName(string name)
		{
			Engine.SceneInfo s = Engine.loadedScenes.LastOrDefault(x => x.name == name);
			return new Scene(s == null ? 0 : s.handle);
		}
		public static void LoadScene(string sceneName) { Engine.QueueLoad(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.QueueLoad(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Engine.QueueLoad(sceneName, mode); }
		public static AsyncOperation UnloadSceneAsync(string sceneName) { return Engine.QueueUnload(sceneName); }
	}
}
