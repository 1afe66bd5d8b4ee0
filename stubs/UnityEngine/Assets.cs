// Stand-in for Unity's assets: ScriptableObject, TextAsset and Resources. Resources.Load reads the
// Resources folder beside Application.dataPath: a text asset is the file's text, a ScriptableObject is
// read from a JSON file of its fields, and a picture, sound or prefab that isn't there is a blank
// placeholder (a file holding a JSON object gives the placeholder's fields). Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset() : this("") { }
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes) { data = bytes; }
		public string text
		{
			get
			{
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, skip, data.Length - skip);
			}
		}
		public byte[] bytes { get { return data; } }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
		internal static void ClearCache() { cache.Clear(); }

		internal static string Root { get { return Path.Combine(Path.GetDirectoryName(Application.dataPath), "Resources"); } }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			if (cache.TryGetValue((path, type), out Object hit) && !Object.IsNull(hit)) return hit;
			Object result = Engine.BuildAsset(path) ?? Assets.FromFile(Assets.FindFile(Root, path), type, Path.GetFileName(path));
			if (result != null) cache[(path, type)] = result;
			return result;
		}
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir).Select(f => Path.GetFileNameWithoutExtension(f)).Distinct()
				.Select(n => Load<T>(path.TrimEnd('/') + "/" + n)).Where(a => a != null).ToArray();
		}
	}
}

namespace UnityEngine.StandIn
{
	/// How the stand-in turns a file (or its absence) into an asset of the asked type.
	public static class Assets
	{
		internal static string FindFile(string root, string path)
		{
			string full = Path.Combine(root, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string name = Path.GetFileName(full);
			if (File.Exists(full)) return full;
			return Directory.GetFiles(dir).Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
				.OrderBy(f => f).FirstOrDefault();
		}

		internal static Object FromFile(string file, Type type, string name)
		{
			if (file != null)
			{
				if (type == typeof(Object) || type == typeof(TextAsset)) return new TextAsset(File.ReadAllBytes(file)) { name = name };
				if (typeof(ScriptableObject).IsAssignableFrom(type))
				{
					var so = (ScriptableObject)System.Text.Json.JsonSerializer.Deserialize(File.ReadAllText(file), type,
						new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
					so.name = name;
					return so;
				}
			}
			if (type == typeof(Object) || type == typeof(TextAsset) || typeof(ScriptableObject).IsAssignableFrom(type)) return null;
			Object blank = Blank(type, name);
			if (file != null && blank != null) ReadFields(blank, File.ReadAllText(file));
			return blank;
		}

		/// A placeholder's file that holds a JSON object gives the asset's serialized fields (a clip's length).
		static void ReadFields(Object asset, string json)
		{
			if (!json.TrimStart().StartsWith("{")) return;
			using (var doc = System.Text.Json.JsonDocument.Parse(json))
			{
				foreach (System.Reflection.FieldInfo fi in Serialization.Fields(asset.GetType()))
				{
					if (doc.RootElement.TryGetProperty(fi.Name, out System.Text.Json.JsonElement v)) fi.SetValue(asset, System.Text.Json.JsonSerializer.Deserialize(v.GetRawText(), fi.FieldType));
				}
			}
		}

		/// A blank asset of the type: an empty prefab, picture, sound, material...
		public static Object Blank(Type type, string name)
		{
			if (type == typeof(GameObject)) return new GameObject(name, Scene.Asset);
			if (typeof(Component).IsAssignableFrom(type))
			{
				var go = new GameObject(name, Scene.Asset);
				return go.AddComponent(type);
			}
			if (type.IsAbstract) return null;
			var asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}
	}
}
