/*
 * Saves and loads a single object graph with BinaryFormatter. One path goes to and from a file on
 * disk; the other reads a TextAsset from Unity Resources. Each call opens its own stream, handles
 * one object and closes the stream.
 */
using UnityEngine;

using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace CoreSystem.AdvSystem {
	public class AdvDataSaveLoad {
		public object LoadFromBinaryFile(string path) {
			FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
			BinaryFormatter bf = new BinaryFormatter();
			object obj = bf.Deserialize(file);
			file.Close();
			return obj;
		}

		public void SaveToBinaryFile(object obj, string path) {
			FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(file, obj);
			file.Close();
		}

		public object LoadFromBinaryResources(string path) {
			// Resources.Load returns null when nothing is at path, and the as-cast gives null for
			// a non-TextAsset; either way, reading .bytes throws.
			MemoryStream stream = new MemoryStream((UnityEngine.Resources.Load(path) as TextAsset).bytes);
			BinaryFormatter bf = new BinaryFormatter();
			object obj = bf.Deserialize(stream);
			stream.Close();
			return obj;
		}
	}
}
