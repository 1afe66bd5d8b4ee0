// Stand-in for UnityEngine.AssetBundle: a bundle is a folder (found case-insensitively), one file an asset.
// An asset asked for as TextAsset or Object is the file's data; a picture, sound, prefab or video is a
// blank placeholder, as with Resources. Sub-assets of an asset are the files of a folder named after it.
// Written from the game's callers; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		string folder;
		readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

		/// The bundle at path (a folder), or null if there is none.
		public static AssetBundle LoadFromFile(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string dir = FindDirectory(Path.GetFullPath(path.Replace("\\", "/")).TrimEnd('/'));
			if (dir == null) return null;
			return new AssetBundle { folder = dir, name = Path.GetFileName(dir) };
		}

		static string FindDirectory(string path)
		{
			if (Directory.Exists(path)) return path;
			string parent = Path.GetDirectoryName(path);
			if (string.IsNullOrEmpty(parent)) return null;
			parent = FindDirectory(parent);
			if (parent == null) return null;
			string leaf = Path.GetFileName(path);
			return Directory.GetDirectories(parent).FirstOrDefault(d => string.Equals(Path.GetFileName(d), leaf, StringComparison.OrdinalIgnoreCase));
		}

		public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
		public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
		public Object LoadAsset(string name, Type type)
		{
			if (folder == null || string.IsNullOrEmpty(name)) return null;
			if (loaded.TryGetValue((name, type), out Object hit) && !IsNull(hit)) return hit;
			Object asset = Assets.FromFile(Assets.FindFile(folder, name), type, Path.GetFileNameWithoutExtension(name));
			if (asset != null) loaded[(name, type)] = asset;
			return asset;
		}

		/// The asset itself, then the files of the folder named after it.
		public T[] LoadAssetWithSubAssets<T>(string name) where T : Object
		{
			var result = new List<T>();
			T main = LoadAsset<T>(name);
			if (main != null) result.Add(main);
			string sub = folder == null ? null : FindDirectory(Path.Combine(folder, name));
			if (sub != null)
			{
				string rel = Path.GetRelativePath(folder, sub).Replace("\\", "/");
				foreach (string f in Directory.GetFiles(sub).OrderBy(f => f, StringComparer.Ordinal))
				{
					T a = LoadAsset<T>(rel + "/" + Path.GetFileNameWithoutExtension(f));
					if (a != null && !result.Contains(a)) result.Add(a);
				}
			}
			return result.ToArray();
		}

		/// Every file of the bundle, as text assets.
		public Object[] LoadAllAssets()
		{
			return Files().Select(n => LoadAsset(n)).Where(a => a != null).ToArray();
		}

		/// The bundle's files, as paths inside the bundle in lower case.
		public string[] GetAllAssetNames() { return Files().Select(f => f.ToLowerInvariant()).OrderBy(f => f, StringComparer.Ordinal).ToArray(); }

		IEnumerable<string> Files()
		{
			if (folder == null) return new string[0];
			return Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
				.Select(f => Path.GetRelativePath(folder, f).Replace("\\", "/")).OrderBy(f => f, StringComparer.Ordinal);
		}

		public bool Contains(string name) { return folder != null && Assets.FindFile(folder, name) != null; }

		/// Forgets the bundle; with unloadAllLoadedObjects its loaded assets are destroyed too.
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (Object a in loaded.Values) if (!IsNull(a)) DestroyImmediate(a);
			loaded.Clear();
			folder = null;
			DestroyImmediate(this);
		}
	}
}
