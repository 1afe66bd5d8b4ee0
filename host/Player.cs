// What Unity's player does for the game, and no more: it points the data path at the game's data, loads
// the first scene, runs frames and stands in for the screen, mouse and keyboard with text commands.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;

namespace Host
{
	public static class Player
	{
		/// Frames run after each command, so that the game answers it.
		public const int FramesPerCommand = 1;

		/// The repository's root: the folder that holds Program.sln, found upward from here.
		public static string FindRoot()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					if (File.Exists(Path.Combine(d.FullName, "Program.sln"))) return d.FullName;
				}
			}
			throw new DirectoryNotFoundException("Program.sln not found above " + Directory.GetCurrentDirectory());
		}

		/// The folder of saves, options and PlayerPrefs; when not set, the player's own, one a checkout.
		public static string DataFolder;

		/// Resets the stand-in and starts the game from the given scene (the boot scene by default).
		public static void Start(string scene = Scenes.Boot)
		{
			string root = FindRoot();
			Engine.Reset();
			Engine.SetDataPath(Path.Combine(root, "src", "Assets"));
			// the player's own folder (saves, options, PlayerPrefs), one a checkout
			string data = DataFolder ?? Path.Combine(Path.GetTempPath(), "game" + root.Replace(Path.DirectorySeparatorChar, '-').Replace(':', '-'));
			Directory.CreateDirectory(data);
			Engine.SetPersistentDataPath(data);
			Engine.SetPlayerPrefsFile(Path.Combine(data, "playerprefs.json"));
			Engine.Scenes.Clear();
			Scenes.Register();
			if (scene != Scenes.Boot) Engine.LoadFirstScene(Scenes.Boot);
			Engine.LoadFirstScene(scene);
			Engine.Step();
		}

		/// Carries out one command line; returns false on quit.
		public static bool Command(string line, TextWriter output)
		{
			string[] parts = line.Trim().Split(new[] { ' ' }, 2);
			string arg = parts.Length > 1 ? parts[1].Trim() : "";
			switch (parts[0])
			{
				case "": return true;
				case "quit": return false;
				case "frames":
					Engine.Run(int.TryParse(arg, out int n) ? n : 1);
					return true;
				case "key":
					if (!Enum.TryParse(arg, true, out KeyCode key)) { output.WriteLine("unknown key: " + arg); return true; }
					Engine.PressKey(key);
					Engine.Run(FramesPerCommand);
					return true;
				case "rightclick":	// the right button, where the screen takes it (back, cancel)
					Engine.PressMouse(1);
					Engine.Run(FramesPerCommand);
					return true;
				case "click":
					GameObject go = Reach(arg, output);
					if (go == null) return true;
					Engine.PressMouse(0);
					ExecuteEvents.Execute(go, Pointer(Vector2.zero), ExecuteEvents.pointerClickHandler);
					Engine.Run(FramesPerCommand);
					return true;
				case "drag":
					Drag(arg, output);
					Engine.Run(FramesPerCommand);
					return true;
				case "scroll":
					string[] sc = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					float dy = 0f;
					GameObject wheel = sc.Length == 2 && float.TryParse(sc[1], out dy) ? Reach(sc[0], output) : null;
					if (wheel != null) ExecuteEvents.Execute(wheel, new PointerEventData(EventSystem.current) { scrollDelta = new Vector2(0, dy) }, ExecuteEvents.scrollHandler);
					else if (sc.Length != 2) output.WriteLine(Usage);
					Engine.Run(FramesPerCommand);
					return true;
				case "show":
					output.Write(Show());
					return true;
				default:
					output.WriteLine(Usage);
					return true;
			}
		}

		public const string Usage = "commands: click PATH | rightclick | drag PATH (TARGET | DX DY) | scroll PATH D | key KEYCODE | frames N | show | quit";

		static PointerEventData Pointer(Vector2 position)
		{
			return new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, position = position };
		}

		/// The active object at a path that takes the pointer now (its canvas's raycaster, if any, is on), as
		/// Unity's raycast finds it; otherwise says why not and gives null.
		static GameObject Reach(string path, TextWriter output)
		{
			GameObject go = Find(path);
			if (go == null) { output.WriteLine("no active object at " + path); return null; }
			UnityEngine.UI.GraphicRaycaster canvas = go.transform.GetComponentInParent<UnityEngine.UI.GraphicRaycaster>();
			if (canvas != null && !canvas.enabled) { output.WriteLine("not taking input now: " + path); return null; }
			return go;
		}

		/// A drag with the left button: begun on the object at the first path, moved by DX DY (from 0,0), or
		/// dropped on the object at the second path, then ended. A path may hold spaces: the split is where
		/// both sides name active objects.
		static void Drag(string arg, TextWriter output)
		{
			string[] a = arg.Split(' ');
			Vector2 end = Vector2.zero;
			string from = null, target = null;
			if (a.Length >= 3 && float.TryParse(a[a.Length - 2], out end.x) && float.TryParse(a[a.Length - 1], out end.y))
			{
				from = string.Join(" ", a, 0, a.Length - 2);
			}
			else
			{
				for (int i = 1; i < a.Length && from == null; i++)
				{
					string l = string.Join(" ", a, 0, i), r = string.Join(" ", a, i, a.Length - i);
					if (Find(l) != null && Find(r) != null) { from = l; target = r; }
				}
			}
			if (from == null) { output.WriteLine(Usage); return; }
			GameObject go = Reach(from, output), to = target == null ? null : Reach(target, output);
			if (go == null || (target != null && to == null)) return;
			PointerEventData ev = Pointer(Vector2.zero);
			ExecuteEvents.Execute(go, ev, ExecuteEvents.beginDragHandler);
			ev.dragging = true;
			ev.position = end;
			ExecuteEvents.Execute(go, ev, ExecuteEvents.dragHandler);
			if (to != null) ExecuteEvents.Execute(to, ev, ExecuteEvents.dropHandler);
			ev.dragging = false;
			ExecuteEvents.Execute(go, ev, ExecuteEvents.endDragHandler);
		}

		/// The active GameObject at a path such as "Canvas/Menu/Start" (the first segment is a root).
		public static GameObject Find(string path)
		{
			GameObject go = path.Contains("[") ? Walk(path) : GameObject.Find(path);
			return go != null && go.activeInHierarchy ? go : null;
		}

		/// A path whose names may end with [n]: the n-th active object of that name (as `show` numbers them).
		static GameObject Walk(string path)
		{
			Transform at = null;
			foreach (string seg in path.Split('/'))
			{
				int open = seg.LastIndexOf('[');
				string name = open > 0 && seg.EndsWith("]") ? seg.Substring(0, open) : seg;
				int n = 0;
				if (name != seg && !int.TryParse(seg.Substring(open + 1, seg.Length - open - 2), out n)) return null;
				var level = at == null ? Engine.Roots().Select(r => r.transform) : at.Cast<Transform>();
				at = level.Where(t => t.gameObject.activeInHierarchy && t.gameObject.name == name).Skip(n).FirstOrDefault();
				if (at == null) return null;
			}
			return at.gameObject;
		}

		/// The active objects of the loaded scenes, one a line, with their texts.
		public static string Show()
		{
			var sb = new StringBuilder();
			foreach (var scene in Engine.Roots().GroupBy(r => r.scene.name))
			{
				sb.AppendLine("scene " + scene.Key);
				foreach (GameObject root in scene) Show(root.transform, root.name, sb);
			}
			return sb.ToString();
		}

		static void Show(Transform t, string path, StringBuilder sb)
		{
			if (!t.gameObject.activeSelf || t.gameObject.hideFlags != HideFlags.None) return;
			string text = string.Join(" | ", t.gameObject.GetComponents<Component>().Select(TextOf).Where(s => !string.IsNullOrEmpty(s)));
			sb.AppendLine("  " + path + (text.Length > 0 ? "  \"" + text + "\"" : ""));
			foreach (Transform c in t)
			{
				var same = t.Cast<Transform>().Where(o => o.gameObject.name == c.gameObject.name && o.gameObject.activeSelf).ToList();
				Show(c, path + "/" + c.gameObject.name + (same.Count > 1 ? "[" + same.IndexOf(c) + "]" : ""), sb);
			}
		}

		static string TextOf(Component c)
		{
			if (c is UnityEngine.UI.Text t) return t.text;
			if (c is TMPro.TMP_Text tmp) return tmp.text;
			return null;
		}
	}
}
