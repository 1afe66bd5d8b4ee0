/*
 * Saves game data and reads it back, from files under Application.persistentDataPath or from
 * PlayerPrefs strings, and loads JSON, binary and CSV data. Setting the static PlayerPrefsMode
 * switches every save and load method that checks it, so GetSavePath then returns a PlayerPrefs
 * key instead of a file path. A full save is a 4-byte length, a BinaryFormatter header, then UTF-8
 * JSON compressed with Deflate. The header can be read on its own, without decompressing the body.
 * Compression, Base64, DES, MD5 and CSV line splitting are shared helpers that the save methods
 * and callers use.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Reflection;
using System;
using Newtonsoft;
using Newtonsoft.Json;
using Ionic;
using Ionic.Zlib;
using System.Security.Cryptography;
using CoreSystem;
using UnityEngine.Networking;

namespace CoreSystem
{
	public class BinaryLoad
	{
		/// <summary>
		/// IV bytes for EncryptText and DecryptText; DES needs its UTF-8 encoding to be exactly 8
		/// bytes.
		/// </summary>
		static string IV = "CHANGEME";
		static public bool IsDecrypt = false;

		/// <summary>
		/// When true, paths become PlayerPrefs keys and byte data is stored as Base64 strings; it
		/// must match between a write and the later read.
		/// </summary>
		static public bool PlayerPrefsMode = false;

		static public string GameResourcePath
		{
			// Sits beside the data folder, in the parent directory of Application.dataPath, not
			// inside it.
			get { return System.IO.Path.GetDirectoryName(Application.dataPath) + "/GameResource"; }
		}

		// インゲームのストリーミングバンドル(アセットバンドル)のディレクトリ
		public static string StreamingBundlesPath
		{
			get { return Application.dataPath + "/StreamingBundles"; }
		}

		// インゲームのリソースディレクトリ
		public static string ResourcesPath
		{
			get { return Application.dataPath + "/Resources"; }
		}

		public static string DataRoot { get { return Application.streamingAssetsPath; } }
		/// <summary>
		/// Returns the same path as StreamingBundlesPath.
		/// </summary>
		public static string StreamingBundles { get { return Application.dataPath + "/StreamingBundles"; } }

		/// <summary>
		/// Prefix for PlayerPrefs keys, company and product joined by underscores, so keys from
		/// different products do not collide.
		/// </summary>
		public static string PlayerPrefsToken { get { return Application.companyName + "_" + Application.productName + "_"; } }

		static public void DeleteSaveUser(int n)
		{
			string p = GetSaveUserPath(n);

			if (PlayerPrefsMode)
			{
				// p is the token-prefixed key here, because GetSavePath returned a key while
				// PlayerPrefsMode is set.
				PlayerPrefs.DeleteKey(p);
			}
			else if (File.Exists(p))
			{
				File.Delete(p);
			}
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.DeleteSaveUser = {0}", p);
		}


		static public string GetSaveUserPath(int na)
		{
			// Params is given the pattern and the slot number to build the file name for that save
			// slot.
			return GetSavePath("userdata{0}.dat".Params(na));
		}

		static public string GetSavePath()
		{
			return GetSavePath("");
		}

		static public string GetSavePath(string fn)
		{
			string p = "";
			// File mode result is persistentDataPath/company/product/SaveDatas, plus "/fn" when fn
			// is not empty.
			p = Application.persistentDataPath + "/" + Application.companyName + "/"+ Application.productName + "/SaveDatas";
			if (PlayerPrefsMode)
			{
				// In PlayerPrefs mode the directory is discarded and the key is the token plus fn,
				// so an empty fn gives the token alone.
				p = PlayerPrefsToken + fn;
			}
			else if (!string.IsNullOrEmpty(fn))
			{
			 	p += "/" + fn;
			}
			return p;
		}

		static public void CreateSaveDirectory()
		{
			// Only file mode needs a directory; CreateDirectory also makes the missing company and
			// product folders above SaveDatas.
			if ((!PlayerPrefsMode) && (!Directory.Exists(GetSavePath())))
			{
				DirectoryInfo di = Directory.CreateDirectory(GetSavePath());
				CDebug.Logx(CDEnum.CORE, "BinaryLoad.CreateSaveDirectory = {0}", di);
			}
		}

		static public bool CheckData(string name)
		{
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.CheckData = {0}", name);
			// name must already be a full path or key from GetSavePath, since no prefix is added
			// here.
			if (PlayerPrefsMode)
			{
				return PlayerPrefs.HasKey(name);
			}
			else
			{
				return File.Exists(name);
			}
		}

		static public void WriteToJsonSaveData(GameDataSaveSetHeader head, 
			GameDataSaveSet obj, string path)
		{
			// ヘッダー
			byte[] header = ObjectToBinary(head);
			// BitConverter writes the length in the machine's byte order, and the readers decode
			// it with BitConverter as well.
			byte[] header_size = BitConverter.GetBytes(header.Length);

			// Json
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
			string jsondata = JsonConvert.SerializeObject(obj, settings);
			// Despite the helper's name this is Deflate output only; Base64 is applied below, and
			// only in PlayerPrefs mode.
			byte[] encrypt = Base64FromStringCompByte(System.Text.Encoding.UTF8.GetBytes(jsondata));

			// ヘッダーバイナリ
			byte[] bin = new byte[4 + header.Length + encrypt.Length];
			// Json
			Buffer.BlockCopy(header_size, 0, bin, 0, 4);
			// Layout example: a 120-byte header and a 300-byte body make a 424-byte buffer, with
			// the length at 0, the header at 4 and the body at 124.
			Buffer.BlockCopy(header, 0, bin, 4, header.Length);
			Buffer.BlockCopy(encrypt, 0, bin, 4 + header.Length, encrypt.Length);

			if (PlayerPrefsMode)
			{
				// PlayerPrefs holds strings, so the whole buffer is Base64 encoded; the readers
				// undo this with Convert.FromBase64String.
				string text = Convert.ToBase64String(bin, Base64FormattingOptions.InsertLineBreaks);
				PlayerPrefs.SetString(path, text);
				PlayerPrefs.Save();
				CDebug.Logx(CDEnum.CORE, "BinaryLoad.WriteToJsonSaveData.PlayerPrefs = {0}", path);
			}
			else
			{
				File.WriteAllBytes(path, bin);
				CDebug.Logx(CDEnum.CORE, "BinaryLoad.WriteToJsonSaveData = {0}", path);
			}
		}

		static public void WriteToJsonSave(object obj, string path)
		{
			// Same body as WriteToJsonSaveData but with no length prefix or header, so it must be
			// read back with ReadToJsonSave, not ReadToJsonSaveData.
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
			string jsondata = JsonConvert.SerializeObject(obj, settings);
			byte[] encrypt = Base64FromStringCompByte(System.Text.Encoding.UTF8.GetBytes(jsondata));
			if (PlayerPrefsMode)
			{
				string text = Convert.ToBase64String(encrypt, Base64FormattingOptions.InsertLineBreaks);
				PlayerPrefs.SetString(path, text);
				PlayerPrefs.Save();
				CDebug.Logx(CDEnum.CORE, "BinaryLoad.WriteToJsonSave.PlayerPrefs = {0}", path);
			}
			else
			{
				File.WriteAllBytes(path, encrypt);
				CDebug.Logx(CDEnum.CORE, "BinaryLoad.WriteToJsonSave = {0}", path);
			}
		}

		static public GameDataSaveSetHeader ReadToJsonSaveHead(string path)
		{
			GameDataSaveSetHeader header = null;
			byte[] dat;
			int head_size = 0;
			if (PlayerPrefsMode)
			{
				// PlayerPrefs mode must decode the whole stored string, but only the header bytes
				// after the 4-byte length are copied out.
				byte[] save_dat = Convert.FromBase64String(PlayerPrefs.GetString(path));
				head_size = BitConverter.ToInt32(save_dat, 0);
				dat = new byte[head_size];
				Buffer.BlockCopy(save_dat, 4, dat, 0, head_size);
				CDebug.Logx(CDEnum.CORE, "BinaryLoad.ReadToJsonSaveHead.PlayerPrefs = {0}", path);
			}
			else
			{
				using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
				{
					using (var br = new BinaryReader(fs))
					{
						// The file is read only up to the end of the header, so the compressed
						// body is never loaded.
						head_size = br.ReadInt32();
						dat = br.ReadBytes(head_size);
					}
				}
				CDebug.Logx(CDEnum.CORE, "BinaryLoad.ReadToJsonSaveHead = {0}", path);
			}
			// Deserialization is limited to types SaveBinder accepts from the header type's
			// assembly.
			header = BinaryToObject<GameDataSaveSetHeader>(dat);
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.Read = {0} -> {1}", head_size, header);
			return header;
		}

		static public GameDataSaveSet ReadToJsonSaveData(string path)
		{
			byte[] save_dat;
			if (PlayerPrefsMode)
			{
				save_dat = Convert.FromBase64String(PlayerPrefs.GetString(path));
				CDebug.Logx(CDEnum.CORE, "BinaryLoad.ReadToJsonSaveData.PlayerPrefs = {0}", path);
			}
			else
			{
				save_dat = File.ReadAllBytes(path);
				CDebug.Logx(CDEnum.CORE, "BinaryLoad.ReadToJsonSaveData = {0}", path);
			}

			int head_size = BitConverter.ToInt32(save_dat, 0);
			// The body runs from after the header to the end; with the example above, 424 - 120 -
			// 4 = 300 bytes.
			int decode_size = save_dat.Length - head_size - 4;
			byte[] decode = new byte[decode_size];
			Buffer.BlockCopy(save_dat, head_size + 4, decode, 0, decode_size);
			string jsondata = System.Text.Encoding.UTF8.GetString(StringFromBase64CompByte(decode));
			JsonSerializerSettings settings = new JsonSerializerSettings();
			// Replace swaps in deserialized collections instead of adding to ones that
			// constructors already filled, and unknown JSON members are skipped.
			settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
			settings.MissingMemberHandling = MissingMemberHandling.Ignore;
			return JsonConvert.DeserializeObject<GameDataSaveSet>(jsondata, settings);
		}

		static public T ReadToJsonSave<T>(string path)
		{
			byte[] save_dat;
			if (PlayerPrefsMode)
			{
				save_dat = Convert.FromBase64String(PlayerPrefs.GetString(path));
				CDebug.Logx(CDEnum.CORE, "BinaryLoad.ReadToJsonSave.PlayerPrefs = {0}", path);
			}
			else
			{
				save_dat = File.ReadAllBytes(path);
				CDebug.Logx(CDEnum.CORE, "BinaryLoad.ReadToJsonSave = {0}", path);
			}

			// The whole stored blob is treated as a compressed body, matching WriteToJsonSave's
			// layout.
			string jsondata = System.Text.Encoding.UTF8.GetString(StringFromBase64CompByte(save_dat));
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
			settings.MissingMemberHandling = MissingMemberHandling.Ignore;
			return JsonConvert.DeserializeObject<T>(jsondata, settings);
		}

		static public T OldReadToJsonSave<T>(string path, bool b) 
		{
			T obj = default(T);
			return obj;
		}

		static public void WriteToJsonByte(object obj, string path)
		{
			// Writes plain uncompressed UTF-8 JSON, and always to the file system, whatever
			// PlayerPrefsMode is.
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
			string jsondata = JsonConvert.SerializeObject(obj, settings);
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(jsondata);
			File.WriteAllBytes(path, bytes);
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.WriteToJsonByte = {0}", path);
		}

		static public T ReadToJsonByte<T>(string path)
		{
			T obj = default(T);
			byte[] bytes = File.ReadAllBytes(path);
			string jsondata = System.Text.Encoding.UTF8.GetString(bytes);

			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
			settings.MissingMemberHandling = MissingMemberHandling.Ignore;
			obj = JsonConvert.DeserializeObject<T>(jsondata, settings);
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.ReadToJsonByte = {0}", path);
			return obj;
		}

		static public T JsonToObject<T>(byte[] dat)
		{
			string jsondata = System.Text.Encoding.UTF8.GetString(dat);

			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
			settings.MissingMemberHandling = MissingMemberHandling.Ignore;
			T obj = JsonConvert.DeserializeObject<T>(jsondata, settings);
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.JsonToObject = {0}", obj);
			return obj;
		}

		static public T JsonToObject<T>(string json)
		{
			// The string overload parses the text directly, while the byte[] overload first
			// decodes it as UTF-8.
			return JsonToObjectNet<T>(json);
		}

		static public T JsonToObjectNet<T>(string json)
		{
			T obj;
			JsonSerializerSettings settings;
			{
				settings = new JsonSerializerSettings();
				settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
				settings.MissingMemberHandling = MissingMemberHandling.Ignore;
				obj = JsonConvert.DeserializeObject<T>(json, settings);
			}
			return obj;
		}

		static public T JsonToObjectUtf<T>(string json)
		{
			T obj = default(T);

			Debug.Log("Utf8Json= " + obj);
			return obj;
		}

		// Jsonテキストにする
		static public string ObjectToJson(object obj, bool b)
		{
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
			// b chooses indented output; otherwise the JSON is written on one line.
			if (b)
			{
				settings.Formatting = Newtonsoft.Json.Formatting.Indented;
			}
			string jsondata = JsonConvert.SerializeObject(obj, settings);
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.ObjectToJson = {0}", jsondata.Length);
			return jsondata;
		}


		// バイナリを変換
		static public T BinaryToObject<T>(byte[] byt) where T : class
		{
			// Returns null if the stream holds an object that is not a T; disallowed types throw
			// SerializationException from SaveBinder.
			object obj = null;
			using (var ms = new MemoryStream(byt))
			{
				var bf = new BinaryFormatter();
				bf.Binder = new SaveBinder(typeof(T).Assembly);
				obj = bf.Deserialize(ms);
			}
			return obj as T;
		}

		// 読み込み可能な型を制限する
		private sealed class SaveBinder : SerializationBinder
		{
			/// <summary>
			/// Types from this assembly are allowed, so in BinaryToObject it is the assembly that
			/// declares T.
			/// </summary>
			readonly Assembly allowed;
			public SaveBinder(Assembly a) { allowed = a; }
			public override Type BindToType(string assemblyName, string typeName)
			{
				// A name that cannot be resolved yields null and is rejected just like a
				// disallowed type.
				Type t = Type.GetType(typeName + ", " + assemblyName);
				if (t == null || !IsAllowed(t))
				{
					throw new SerializationException("Type not permitted: " + typeName);
				}
				return t;
			}
			bool IsAllowed(Type t)
			{
				// Arrays and generic arguments are checked recursively; for example List<int>
				// passes because int is primitive and List`1 is in System.Collections.Generic,
				// while a Dictionary whose value type comes from another assembly fails.
				if (t.IsArray) { return IsAllowed(t.GetElementType()); }
				if (t.IsGenericType)
				{
					foreach (var a in t.GetGenericArguments())
					{
						if (!IsAllowed(a)) { return false; }
					}
					t = t.GetGenericTypeDefinition();
					if (t.Namespace == "System.Collections.Generic") { return true; }
				}
				if (t.Assembly == allowed) { return true; }
				return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)
					|| t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(Guid);
			}
		}

		// バイナリを変換
		static public byte[] ObjectToBinary(object obj)
		{
			byte[] byt = null;
			using (var ms = new MemoryStream())
			{
				// BinaryFormatter throws SerializationException unless every serialized type is
				// marked Serializable.
				var bf = new BinaryFormatter();
				bf.Serialize(ms, obj);
				byt = ms.ToArray();
			}
			return byt;
		}

		/// JSON形式変換
		static public void DumpJson(object obj, string path)
		{
			// Writes indented, uncompressed JSON text, unlike the save methods.
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.Formatting = Newtonsoft.Json.Formatting.Indented;
			settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
			var json_file = Path.GetFileNameWithoutExtension(path);
			string jsondata = JsonConvert.SerializeObject(obj, settings);
			File.WriteAllText(path, jsondata);
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.DumpJson = {0}", jsondata.Length);
		}

		static public void SetPlayerPrefs<T>(string name, T obj) where T : class
		{
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
			// The key gets the token prefix here, unlike WriteToJsonSave, which uses the key it is
			// given.
			var hash = PlayerPrefsToken + name;

			string s = JsonConvert.SerializeObject(obj, settings);
			// Stores the JSON compressed with Deflate and then Base64 encoded with line breaks,
			// which StringFromBase64Comp reverses.
			var st = Base64FromStringComp(s);
			PlayerPrefs.SetString(hash, st);
			PlayerPrefs.Save();
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.SetPlayerPrefs({0}) = {1}", hash, st.Length);
		}
		static public T GetPlayerPrefs<T>(string name) where T : class
		{
			return GetPlayerPrefs<T>(name, default(T));
		}
		static public T GetPlayerPrefs<T>(string name, T def) where T : class
		{
			var hash = PlayerPrefsToken + name;
			// def is returned when the key is missing, when the stored string is empty, or when
			// decoding or parsing throws; the exception is logged, not rethrown.
			T obj = def;
			if (PlayerPrefs.HasKey(hash))
			{
				var s = PlayerPrefs.GetString(hash);
				try
				{
					if (s.Length > 0)
					{
						// Default Json.NET settings are used here, not the Replace settings of the
						// other readers.
						obj = JsonConvert.DeserializeObject<T>(StringFromBase64Comp(s));
						CDebug.Logx(CDEnum.CORE, "BinaryLoad.GetPlayerPrefs({0}) = {1}", hash, s.Length);
					}
					else
					{
						CDebug.Logx(CDEnum.CORE, "BinaryLoad.GetPlayerPrefs({0}) = default!", hash);
					}
				}
				catch (Exception e)
				{
					CDebug.Logx(CDEnum.CORE, "BinaryLoad.GetPlayerPrefs({0}) = default! {1}", hash, e);
				}
			}
			return obj;
		}


		static public string EncryptText(string text, string key)
		{
			var service = new DESCryptoServiceProvider();
			// DES needs an 8-byte key, so the key's UTF-8 encoding must be exactly 8 bytes or
			// setting Key throws.
			service.Key = Encoding.UTF8.GetBytes(key);
			service.IV = Encoding.UTF8.GetBytes(IV);
			byte[] txt = Encoding.UTF8.GetBytes(text);
			var encryptor = service.CreateEncryptor();
			// The ciphertext is returned as Base64 text, which DecryptText expects as its input.
			var encrypted = encryptor.TransformFinalBlock(txt, 0, txt.Length);
			encryptor.Dispose();
			return System.Convert.ToBase64String(encrypted);
		}

		static public string DecryptText(string text, string key)
		{
			var service = new DESCryptoServiceProvider();
			service.Key = Encoding.UTF8.GetBytes(key);
			service.IV = Encoding.UTF8.GetBytes(IV);
			byte[] txt = System.Convert.FromBase64String(text);
			var decryptor = service.CreateDecryptor();
			byte[] decrypted = decryptor.TransformFinalBlock(txt, 0, txt.Length);
			decryptor.Dispose();
			return Encoding.UTF8.GetString(decrypted);
		}

		static public byte[] EncryptBytes(byte[] bcrypt, String key)
		{
			var service = new DESCryptoServiceProvider();
			service.Key = Encoding.UTF8.GetBytes(key);
			// The key bytes serve as both Key and IV, so DecryptBytes must be given the same
			// 8-byte key.
			service.IV = Encoding.UTF8.GetBytes(key);
			var encryptor = service.CreateEncryptor();
			var encrypted = encryptor.TransformFinalBlock(bcrypt, 0, bcrypt.Length);
			encryptor.Dispose();
			return encrypted;
		}

		static public byte[] DecryptBytes(byte[] byt, string key)
		{
			var service = new DESCryptoServiceProvider();
			service.Key = Encoding.UTF8.GetBytes(key);
			service.IV = Encoding.UTF8.GetBytes(key);
			var decryptor = service.CreateDecryptor();
			byte[] decrypted = decryptor.TransformFinalBlock(byt, 0, byt.Length);
			decryptor.Dispose();
			return decrypted;
		}

		static public string MD5Text(string text)
		{
			var bytes = Encoding.UTF8.GetBytes(text);
			var service = new MD5CryptoServiceProvider();
			var hash_byte = service.ComputeHash(bytes);
			service.Clear();
			// Gives the 16-byte hash as 32 lowercase hex characters, for example "A1-B2" from
			// BitConverter becomes "a1b2".
			return BitConverter.ToString(hash_byte).ToLower().Replace("-", "");
		}

		// バイナリ 圧縮 Base64
		static public byte[] Base64FromStringCompByte(byte[] source)
		{
			// Returns raw Deflate bytes with no Base64; callers encode them if they need text.
			byte[] target;
			using (var ms = new MemoryStream())
			{
				// leaveOpen keeps ms usable after ds is disposed, and that disposal flushes the
				// last compressed block, so ToArray must come after the inner using.
				using (var ds = new DeflateStream(ms, Ionic.Zlib.CompressionMode.Compress, true))
				{
					ds.Write(source, 0, source.Length);
				}
				target = ms.ToArray();
			}
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.Base64FromStringCompByte = {0} -> {1}", source.Length, target.Length);
			return target;
		}

		// String 圧縮 Base64
		static public string Base64FromStringComp(string text)
		{
			var source = System.Text.Encoding.UTF8.GetBytes(text);
			var target = Base64FromStringCompByte(source);
			return System.Convert.ToBase64String(target, Base64FormattingOptions.InsertLineBreaks);
		}

		// バイナリ 解凍 Base64
		static private byte[] StringFromBase64CompByte(byte[] source)
		{
			// Inflates raw Deflate bytes, copying one byte at a time until ReadByte returns -1 at
			// the end of the stream.
			byte[] target;
			using (var ms = new MemoryStream(source))
			{
				using (var ds = new MemoryStream())
				{
					using (var ts = new DeflateStream(ms, Ionic.Zlib.CompressionMode.Decompress))
					{
						while (true)
						{
							int i = ts.ReadByte();
							if (i == -1) { break; }
							ds.WriteByte((byte)i);
						}
					}
					target = ds.ToArray();
				}
			}
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.StringFromBase64CompByte {0} -> {1}",
				source.Length, target.Length);
			return target;
		}

		// 解凍 Base64
		static public string StringFromBase64Comp(string text)
		{
			// Inverse of Base64FromStringComp: Base64 decode, inflate, then read the bytes as
			// UTF-8.
			var source = System.Convert.FromBase64String(text);
			var target = StringFromBase64CompByte(source);
			return System.Text.Encoding.UTF8.GetString(target);
		}

		/// </summary>ファイルからテーブルデータを取得する</summary>
		static public void LoadCsv(string fn, Action<string[]> call)
		{
			// Resources.Load returns null for a missing asset, so reading .text then throws.
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.LoadCsv = {0}", fn);
			StringReader reader1 = new StringReader(Resources.Load<TextAsset>(fn).text);
			while (reader1.Peek() != -1)
			{
				string text = reader1.ReadLine();
				// Skips lines that start with a comma or "#"; a blank line still passes and
				// reaches call as a single empty field.
				if (text.IndexOf(",") != 0 && text.IndexOf("#") != 0)
				{
					string[] split1 = text.Split(',');
					call(split1);
				}
			}
		}

		/// </summary>ファイルからテーブルデータを取得する、
		/// </summary>カンマが テキスト内に場合は　""ダブルクォートで囲うこと、それでもない場合は対応しない
		static public void LoadCsv2(string fn, Action<string[]> call)
		{
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.LoadCsv = {0}", fn);
			StringReader reader1 = new StringReader(Resources.Load<TextAsset>(fn).text);
			while (reader1.Peek() != -1)
			{
				string text = reader1.ReadLine();
				// Unlike LoadCsv, a "#" anywhere in the line drops the whole line.
				if (text.IndexOf("#") == -1)
				{
					string[] split1 = text.Split3(',', '"', true);
					call(split1);
				}
			}
		}

		// Tab区切り
		/// </summary>ファイルからテーブルデータを取得する、
		/// </summary>カンマが テキスト内に場合は　""ダブルクォートで囲うこと、それでもない場合は対応しない
		static public void LoadCsv3(string fn, Action<string[]> call)
		{
			CDebug.Logx(CDEnum.CORE, "BinaryLoad.LoadCsv = {0}", fn);
			// Loads the asset text and passes it to ReadCsvTab, so the same tab rules apply.
			ReadCsvTab(Resources.Load<TextAsset>(fn).text, call);
		}

		// Tab区切り
		/// </summary>ファイルからテーブルデータを取得する
		/// </summary>タブ区切り、文字列のデータ化、ダブルクォート消去
		static public void ReadCsvTab(string csv, Action<string[]> call)
		{
			StringReader reader1 = new StringReader(csv);
			while (reader1.Peek() != -1)
			{
				string text = reader1.ReadLine();
				if (text.IndexOf("#") != 0)
				{
					// All double quotes are removed before splitting, so a line with a, tab, then
					// "b c" gives ["a", "b c"]; only lines starting with "#" are skipped.
					string[] split1 = text.Replace("\"", "").Split('\t');
					call(split1);
				}
			}
		}
	}
}
