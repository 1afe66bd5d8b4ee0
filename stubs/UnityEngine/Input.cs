// Stand-in for Unity's legacy Input. There is no keyboard or mouse: the host presses a key or a mouse
// button for one frame (Engine.PressKey / PressMouse), and Input answers from that. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Escape = 27,
		A = 97, D = 100, E = 101, S = 115, W = 119,
		End = 279, F1 = 282, RightControl = 305, LeftControl = 306, Mouse0 = 323,
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<int> mouseDown = new HashSet<int>();
		internal static readonly HashSet<int> mouseUp = new HashSet<int>();

		public static bool GetKey(KeyCode key) { return down.Contains(key) || (key == KeyCode.Mouse0 && mouseDown.Contains(0)); }
		/// <summary>
		/// Same as GetKey here, since a press lasts one frame; Unity's GetKeyDown is true only on
		/// the frame the key goes down, not while it is held.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return GetKey(key); }
		public static bool anyKeyDown { get { return down.Count > 0 || mouseDown.Count > 0; } }
		public static bool GetMouseButton(int button) { return mouseDown.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return mouseDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return mouseUp.Contains(button); }
		public static Vector3 mousePosition { get; internal set; }
		public static Vector2 mouseScrollDelta { get; internal set; }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { return new Touch(); }
		public static bool multiTouchEnabled { get; set; }
		/// <summary>
		/// Any axis but "Mouse ScrollWheel" gives 0 here; Unity reads the axes set up in its Input
		/// Manager and throws ArgumentException for a name that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? mouseScrollDelta.y : 0f; }
		public static void ResetInputAxes()
		{
			down.Clear();
			mouseDown.Clear();
			mouseUp.Clear();
			mouseScrollDelta = Vector2.zero;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		internal static string FilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "standin-playerprefs.json");

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = System.IO.File.Exists(FilePath)
						? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}
		internal static void Reload() { values = null; }
		public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void Save() { System.IO.File.WriteAllText(FilePath, System.Text.Json.JsonSerializer.Serialize(Values)); }
	}
}
