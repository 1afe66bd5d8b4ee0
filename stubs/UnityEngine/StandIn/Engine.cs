// The stand-in's player loop: what Unity's player does for the game's scripts and no more. It keeps the
// GameObjects of the loaded scenes, sends the messages (Awake, OnEnable, Start, Update, LateUpdate,
// OnDisable, OnDestroy), steps coroutines and Invoke once a frame, destroys objects at the end of the
// frame and loads the scenes that the host registered in Scenes. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine.StandIn
{
	public static class Engine
	{
		internal sealed class SceneInfo
		{
			public int handle;
			public string name;
		}
		sealed class PendingScene
		{
			public string name;
			public LoadSceneMode mode;
			public bool unload;
			public AsyncOperation op;
		}
		sealed class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		/// The scenes that the host knows: name → builder that makes the scene's root GameObjects.
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// Exceptions thrown by the game's messages and coroutines; Unity logs them and goes on.
		public static readonly List<Exception> Exceptions = new List<Exception>();
		/// Set when the game calls Application.Quit.
		public static bool QuitRequested;
		/// Where the scene held a field's object: its path under the component's GameObject and, for an array,
		/// the count (the path formatted with the index); null where the scene's record doesn't say.
		public static Func<System.Reflection.FieldInfo, KeyValuePair<string, int>?> ScenePath;
		/// The assets that the host knows by their Resources path (an asset holding prefabs): path → builder;
		/// what it makes is an asset, outside the scenes, as a prefab is (a prefab filled as a scene is).
		public static readonly Dictionary<string, Func<Object>> Prefabs = new Dictionary<string, Func<Object>>();

		internal static readonly List<SceneInfo> loadedScenes = new List<SceneInfo>();
		internal static int activeScene;
		static int nextSceneHandle = 1;
		static int buildingScene;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();	// in execution order
		static readonly List<Coroutine> running = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<PendingScene> pending = new List<PendingScene>();

		// ---- host controls ----

		/// Points Application.dataPath at the game's data folder (Resources sits beside it).
		public static void SetDataPath(string dataPath) { Application.dataPath = dataPath.Replace("\\", "/"); }
		/// Points Application.persistentDataPath (the player's own writable folder) at a folder.
		public static void SetPersistentDataPath(string path) { Application.persistentDataPath = path.Replace("\\", "/"); }
		public static void SetPlayerPrefsFile(string path) { PlayerPrefs.FilePath = path; PlayerPrefs.Reload(); }

		/// Forgets every object, scene, coroutine and the simulated time: a fresh start of the player.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed) DestroyNow(go);
			objects.Clear(); behaviours.Clear(); running.Clear(); destroyQueue.Clear(); invokes.Clear(); pending.Clear();
			loadedScenes.Clear(); activeScene = 0; buildingScene = 0; Exceptions.Clear(); QuitRequested = false;
			Time.time = 0f; Time.realtimeSinceStartup = 0f; Time.timeScale = 1f;
			Random.Reset(); Input.ResetInputAxes(); Resources.ClearCache(); PlayerPrefs.Reload();
		}

		/// Loads a scene at once, as the first scene of the player.
		public static void LoadFirstScene(string name)
		{
			QueueLoad(name, LoadSceneMode.Single);
			ProcessPendingScenes();
		}

		public static void PressKey(KeyCode key) { Input.down.Add(key); }
		public static void PressMouse(int button) { Input.mouseDown.Add(button); Input.mouseUp.Add(button); }

		public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }

		/// Runs frames until the condition holds or the frame budget is spent; says whether it held.
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (condition()) return true;
				Step();
			}
			return condition();
		}

		/// One frame of the player.
		public static void Step()
		{
			// No FixedUpdate, OnGUI or physics step is run in this frame, unlike Unity's player
			// loop.
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += Time.Step;
			ProcessPendingScenes();

			foreach (MonoBehaviour mb in Ordered())
			{
				if (!mb.started && Live(mb)) { mb.started = true; Messages.Send(mb, "Start"); }
			}
			foreach (MonoBehaviour mb in Ordered())
			{
				if (mb.started && Live(mb)) Messages.Send(mb, "Update");
			}
			StepCoroutines(false);
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.time > Time.time) continue;
				invokes.Remove(inv);
				if (!Object.IsNull(inv.target) && inv.target.gameObject.activeInHierarchy) Messages.Invoke(inv.target, inv.method, null);
			}
			foreach (MonoBehaviour mb in Ordered())
			{
				if (mb.started && Live(mb)) Messages.Send(mb, "LateUpdate");
			}
			StepCoroutines(true);
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
			{
				if (d.Value > Time.time) continue;
				destroyQueue.Remove(d);
				if (!Object.IsNull(d.Key)) DestroyNow(d.Key);
			}
			Input.ResetInputAxes();
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Ordered()
		{
			behaviours.RemoveAll(b => b.destroyed);
			return behaviours.ToList();
		}

		static void StepCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in running.ToArray())
			{
				if (co.done) { running.Remove(co); continue; }
				if (endOfFrame && !co.endOfFrame) continue;
				if (!co.Step(endOfFrame)) running.Remove(co);
			}
		}

		// ---- objects ----

		internal static Scene DefaultSceneForNew()
		{
			if (buildingScene != 0) return new Scene(buildingScene);
			if (activeScene == 0) activeScene = NewScene("Untitled");
			return new Scene(activeScene);
		}
		internal static void Register(GameObject go) { objects.Add(go); }
		internal static Object BuildAsset(string path)
		{
			if (!Prefabs.TryGetValue(path, out Func<Object> make)) return null;
			int was = buildingScene;
			buildingScene = Scene.Asset.handle;
			try
			{
				Object made = make();
				if (made is GameObject go) Filler.FillHierarchy(go);
				return made;
			}
			finally { buildingScene = was; }
		}

		internal static IEnumerable<GameObject> AllSceneObjects()
		{
			return objects.Where(g => !g.destroyed && !g.scene.IsAsset).ToList();
		}
		/// The root GameObjects of the loaded scenes, then those kept with DontDestroyOnLoad.
		public static IEnumerable<GameObject> Roots() { return SceneRoots(); }
		internal static IEnumerable<GameObject> SceneRoots()
		{
			var roots = objects.Where(g => !g.destroyed && g.transform.parent == null && !g.scene.IsAsset).ToList();
			return roots.Where(g => g.scene != Scene.DontDestroy).Concat(roots.Where(g => g.scene == Scene.DontDestroy));
		}

		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			// kept in execution order, then in order of creation
			int order = Messages.ExecutionOrder(mb.GetType());
			int at = behaviours.FindIndex(b => Messages.ExecutionOrder(b.GetType()) > order);
			behaviours.Insert(at < 0 ? behaviours.Count : at, mb);
			if (buildingScene != 0 || Cloner.cloning) return;
			if (mb.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Messages.Send(mb, "Awake");
			}
			if (!mb.destroyed && mb.enabled && !mb.onEnableCalled && mb.gameObject.activeInHierarchy)
			{
				mb.onEnableCalled = true;
				Messages.Send(mb, "OnEnable");
			}
		}

		/// Sends Awake and OnEnable to the behaviours under root that are active, in execution order.
		internal static void Activate(GameObject root)
		{
			List<MonoBehaviour> list = root.transform.SelfAndDescendants(false)
				.SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour mb in list.OrderBy(b => Messages.ExecutionOrder(b.GetType())))
			{
				if (!mb.destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
			}
		}

		internal static void HierarchyActivityChanged(GameObject go, bool active)
		{
			if (active) { Activate(go); return; }
			foreach (Transform t in go.transform.SelfAndDescendants(true))
			{
				foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>())
				{
					foreach (Coroutine co in mb.coroutines.ToArray()) co.Stop();
					if (mb.onEnableCalled)
					{
						mb.onEnableCalled = false;
						Messages.Send(mb, "OnDisable");
					}
				}
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
		{
			if (enabled) Wake(mb);
			else if (mb.onEnableCalled)
			{
				mb.onEnableCalled = false;
				Messages.Send(mb, "OnDisable");
			}
		}

		internal static void QueueDestroy(Object obj, float time) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, time)); }

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.transform.SetParentRaw(null);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component comp)
			{
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				DestroyComponent(comp);
				comp.gameObject.components.Remove(comp);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				foreach (Coroutine co in mb.coroutines.ToArray()) co.Stop();
				invokes.RemoveAll(i => i.target == mb);
				if (mb.onEnableCalled) { mb.onEnableCalled = false; Messages.Send(mb, "OnDisable"); }
				if (mb.awoken) Messages.Send(mb, "OnDestroy");
			}
			c.destroyed = true;
		}

		// ---- coroutines and Invoke ----

		internal static void StartCoroutine(Coroutine co)
		{
			if (!co.owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + co.owner.name + "' is inactive!");
				co.Stop();
				return;
			}
			if (co.Step(false)) running.Add(co);
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time)
		{
			invokes.Add(new Invocation { target = mb, method = method, time = Time.time + time });
		}

		// ---- scenes ----

		static int NewScene(string name)
		{
			int h = nextSceneHandle++;
			loadedScenes.Add(new SceneInfo { handle = h, name = name });
			return h;
		}
		internal static string SceneName(int handle)
		{
			if (handle == -1) return "DontDestroyOnLoad";
			SceneInfo s = loadedScenes.FirstOrDefault(x => x.handle == handle);
			return s == null ? "" : s.name;
		}
		internal static bool SceneLoaded(int handle) { return loadedScenes.Any(x => x.handle == handle); }

		internal static AsyncOperation QueueLoad(string name, LoadSceneMode mode)
		{
			if (!Scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			var op = new AsyncOperation();
			pending.Add(new PendingScene { name = name, mode = mode, op = op });
			return op;
		}

		/// <summary>
		/// No check here on the name or on the last loaded scene, unlike Unity's UnloadSceneAsync:
		/// an unknown name is skipped when processed, and the last scene unloads like any other.
		/// </summary>
		internal static AsyncOperation QueueUnload(string name)
		{
			var op = new AsyncOperation();
			pending.Add(new PendingScene { name = name, unload = true, op = op });
			return op;
		}

		static void ProcessPendingScenes()
		{
			while (pending.Count > 0)
			{
				PendingScene p = pending[0];
				if (!p.op.allowSceneActivation) return;
				pending.RemoveAt(0);
				if (p.unload) UnloadScene(p.name);
				else LoadScene(p.name, p.mode);
				p.op.isDone = true;
			}
		}

		static void UnloadScene(string name)
		{
			SceneInfo s = loadedScenes.LastOrDefault(x => x.name == name);
			if (s == null) return;
			foreach (GameObject root in SceneRoots().Where(g => g.scene.handle == s.handle).ToList()) DestroyNow(root);
			loadedScenes.Remove(s);
			if (activeScene == s.handle) activeScene = loadedScenes.Count > 0 ? loadedScenes[0].handle : 0;
		}

		static void LoadScene(string name, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (SceneInfo s in loadedScenes.ToList()) UnloadScene(s.name);
			}
			int h = NewScene(name);
			if (mode == LoadSceneMode.Single || activeScene == 0) activeScene = h;
			buildingScene = h;
			List<GameObject> roots;
			try
			{
				Scenes[name]();
				roots = SceneRoots().Where(g => g.scene.handle == h).ToList();
				foreach (GameObject root in roots) Filler.FillHierarchy(root);
			}
			finally { buildingScene = 0; }
			var all = roots.SelectMany(r => r.transform.SelfAndDescendants(false))
				.SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour mb in all.OrderBy(b => Messages.ExecutionOrder(b.GetType())))
			{
				if (!mb.destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
			}
			SceneManager.OnLoaded(new Scene(h), mode);
		}
	}
}
