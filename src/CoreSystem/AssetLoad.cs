/*
 * A persistent singleton component mounts Unity AssetBundles into a static table keyed by
 * lowercase bundle name, loads assets from them and releases them in two phases. Mounting tries
 * the local data folder, then the temporary cache folder, then assetURL when HTTP mode is on;
 * callers then load through Load or LoadAsset with an AssetBundleNames reference. Unmount calls,
 * apart from UnloadAssetDBAll, only mark entries, and UnloadAssetDBProcesas later releases the
 * marked ones, so remounting in between clears the mark. The component also keeps a static
 * name-to-GameObject cache and reads JSON data sets from Resources. Most static entry points do
 * nothing without an instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Runtime.InteropServices;
using System.Linq;
using CoreSystem;

namespace CoreSystem {
//---------------------------------------------------------------

	[AddComponentMenu("Core/AssetLoad")]
	public	class	AssetLoad	: MonoBehaviour
	{
	    static   AssetLoad _instance = null;
		public	static	string	ProjctName {
			get { return Path.GetDirectoryName(Application.dataPath); }
		}
	
	    /// <summary>
	    /// Keeps the first instance and destroys any later duplicates; the survivor persists across
	    /// scene loads. LoadHTTP is forced false before GetAssetsPath2, so AssetsPath starts as the
	    /// Standalone folder, and SetStorageMode later changes LoadHTTP without updating
	    /// AssetsPath.
	    /// </summary>
	    void Awake()
	    {
		    if (_instance != null)
		    {
		        Destroy(gameObject);
		        return;
		    }
	        _instance = this;
		    DontDestroyOnLoad(gameObject);
		    assetURL = "";
		    LoadHTTP = false;
		    AssetsPath = GetAssetsPath2();
		    string sx = "";
		    if (LoadHTTP) { sx = Application.streamingAssetsPath; }
		    else          { sx = StandaloneDataPath(); }
		    CDebug.Logx(CDEnum.CORE,"AssetLoad.Standby = "+sx);
	    }
	    /// <summary>
	    /// Only forgets the static reference and destroys nothing, so a following AddAssetLoad
	    /// creates a second component.
	    /// </summary>
	    public  static  void    ClearInstance()
	    {
	        _instance = null;
	    }

	    void Start()	{}
	    void Update()
	    {
	    }
		/// <summary>
		/// Gives the "Standalone" folder beside the data folder with backslashes turned into
		/// slashes, e.g. dataPath "C:/Game/Game_Data" gives "C:/Game/Standalone".
		/// </summary>
		public	static	string	StandaloneDataPath()
		{
			return (Path.GetDirectoryName(Application.dataPath) + "/Standalone").Replace("\\","/");
		}

	    //------------------------------------------------------------

		//ObjectCacheの管理
		public  static	Dictionary<string,GameObject>	gameObjectCache = new Dictionary<string, GameObject>();
		/// <summary>
		/// Mounted bundles keyed by AssetBundleNames.bundle, which Set lowercases. The table is
		/// static and so shared by every caller.
		/// </summary>
		public  static	Dictionary<string,AssetDBElement>	assetDB = new Dictionary<string, AssetDBElement>();
	 
		public  static  void    ClearObjectCache()
		{
		    foreach (string nm in gameObjectCache.Keys)
		    {
		    	if (gameObjectCache.ContainsKey(nm) && gameObjectCache[nm]!=null)
		    	{
		    		Destroy(gameObjectCache[nm]);
		    	}
		    }
		    gameObjectCache.Clear();
		}
	 
		public	static	void	RemoveObjectCache(string nm)
		{
	    	if (gameObjectCache.ContainsKey(nm))
	    	{
	    		if (gameObjectCache[nm]!=null) { Destroy(gameObjectCache[nm]); }
	    		gameObjectCache.Remove(nm);
	    	}
		}
		public	static	bool	ObjectCacheContainsKey(string nm)
		{
			return gameObjectCache.ContainsKey(nm);
		}
		public	static	void	SetObjectCache(string nm,GameObject obj)
		{
			gameObjectCache[nm] = obj;
		}
		/// <summary>
		/// Stores each element under "name_index", e.g. "enemy" with three objects gives "enemy_0",
		/// "enemy_1" and "enemy_2".
		/// </summary>
		public	static	void	SetObjectCaches(string nm,GameObject[] obj)
		{
		    for (int i=0;i<obj.Length;i++)
		    {
		        string name = string.Format("{0}_{1}",nm,i);
			    gameObjectCache[name] = obj[i];
			}
		}
		/// <summary>
		/// The indexer throws KeyNotFoundException for unknown names, so check
		/// ObjectCacheContainsKey first.
		/// </summary>
		public  static  GameObject  GetObjectCache(string nm)
		{
		    return gameObjectCache[nm];
		}
	    /// <summary>
	    /// Only suffixes 0 to 9 are removed, so entries stored from arrays longer than ten remain
	    /// cached.
	    /// </summary>
	    public  static  void    RemoveObjectCaches(string nm)
        {
            for (int i=0;i<10;i++)
            {
                RemoveObjectCache(string.Format("{0}_{1}",nm,i));
            }
        }

		//	アドオン
		public static	void	AddAssetLoad()
		{
			// The new component's Awake assigns _instance, so a second call before destruction
			// adds nothing.
			if (_instance == null)
			{
				GameObject obj = new GameObject("AssetLoad");
				obj.AddComponent<AssetLoad>();
			}
		}
		//-------------------
		// ストレージからのローディングモード設定
		// = trueの時、URL、pathは必須
		public	static	void	SetStorageMode(bool b,string url)
		{
			// Has no effect until an instance exists.
			if (_instance != null)
			{
			    _instance._SetStorageMode(b,url);
			}
		}
	    void _SetStorageMode(bool b,string url)
	    {
	        LoadHTTP = b;
	        assetURL = url;
	    }

	    //----------------------------------------------
		public	string	GetAssetsPath()
		{
		    return (Application.streamingAssetsPath);
		}
		public	string	GetAssetsPath2()
		{
			string sx = Application.streamingAssetsPath;
			if (LoadHTTP==false) {
				sx = StandaloneDataPath();
			}
			return sx;
		}

		/// <summary>
		/// Keys are copied first because entries are removed during the loop. Unload() releases
		/// only marked entries, which end with a null bundle and are removed; unmarked entries stay
		/// mounted.
		/// </summary>
		void	_UnloadAssetDBProcesas()
		{
            List<string>    removes = new List<string>(assetDB.Keys);
            for (int n=0;n<removes.Count;n++)
            {
                assetDB[removes[n]].Unload();
                if (assetDB[removes[n]].bundle==null)
                {
                    assetDB.Remove(removes[n]);
                }
            }
		    CDebug.Logx(CDEnum.CORE,"UnloadAssetDBProcesas = {0}",assetDB.Count);
		}
		public	static	void	UnloadAssetDBProcesas()
		{
            if (_instance != null)
            {
                _instance._UnloadAssetDBProcesas();
            }
		}

		//----------------------------------------------
		// 指定AssetBundleの解放
		// unloadをtrueにして解放リストに登録、次のローディング時に解放
		public	void	UnloadAssetDB(string file,bool b=false)
		{
		    // Parses file exactly as the mount call does, so the lowercase key matches; b appears
		    // only in the log.
		    AssetBundleNames bd = new AssetBundleNames(file);
		    if (assetDB.ContainsKey(bd.bundle))
		    {
		        assetDB[bd.bundle].SetUnload();
		    }
		    CDebug.Logx(CDEnum.CORE,"AssetLoad.UnloadAssetDB({0}:{1}) = {2}",file,b,assetDB.Count);
		}
		public	void	UnloadAssetDB(AssetBundleNames rv)
		{
            if (assetDB.ContainsKey(rv.bundle))
            {
                assetDB[rv.bundle].SetUnload();
    		    CDebug.Logx(CDEnum.CORE,"AssetLoad.UnloadAssetDB({0}) = {1}",rv.bundle,assetDB.Count);
            }
		}
		// 指定名称を含む登録されているAssetBundleを解放リストに追加
		public	void	UnloadAssetDBContains(string pd)
		{
		    List<string>   keys = new List<string>();
		    string[]        kk = assetDB.Keys.ToArray();
		    for (int n=0;n<kk.Length;n++)
		    {
                if (kk[n].Contains(pd))
                {
                    keys.Add(kk[n]);
                }
            }
            for (int n=0;n<keys.Count;n++)
            {
                assetDB[keys[n]].SetUnload();
            }
		    CDebug.Logx(CDEnum.CORE,"AssetLoad.UnloadAssetDBContains({0}) = {1}",pd,assetDB.Count);
		}
		//　登録されているAssetBundle全部
		public	void	UnloadAssetDBAll()
		{
		    // Releases every bundle at once with force, ignoring marks, then empties the table.
		    foreach (string bd in new List<string>(assetDB.Keys))
		    {
				assetDB[bd].Unload(true);
                assetDB[bd] = null;
		    }
		    assetDB.Clear();
		}

		// 既に登録されているか？
		public	static	bool	IsAssetDB(string pd)
		{
		    return assetDB.ContainsKey(pd);
		}

		//　登録されているAssetBundle全部
		public	static	void	UnloadDBAll()
		{
		    // Calls the instance directly without the null check used by the other entry points.
		    _instance.UnloadAssetDBAll();
		}

		//-----------------------------------------------------

	    // Jsonファイルのよみこみ =[アセット名]
    	public	static	T	ReadDataSet<T>() where T : class
    	{
	    	// Reads the Resources text asset "dataset/<type name>", e.g. "dataset/OptionDataSet"
	    	// for OptionDataSet.
	    	return ReadDataSet<T>("dataset/"+typeof(T).Name);
        }
    
	    //  Jsonファイルのよみこみ =[アセット名]
	    public	static	T	ReadDataSet<T>(string name) where T : class
        {
		    CDebug.Logx(CDEnum.CORE,"LoadAsset.ReadDataSet({0}) = {1}",typeof(T),name);
            T   ds = null;
		    // Returns null and logs an error when the text asset is missing or JSON conversion
		    // yields null.
		    var root = Resources.Load(name) as TextAsset;
		    if (root!=null)
		    {
				ds = BinaryLoad.JsonToObject<T>(root.text);
		    }
			if (ds==null)
			{
		    	Debug.LogError("ReadDataSet.生成失敗= "+name);
			}
            return ds;
        }

		//AssetBundle
	    public	string	GetURI(string file,string spath,string saurl)
	    {
		    string uri = "";
		    if (LoadHTTP)
		    {
		    	if (!string.IsNullOrEmpty(saurl))
		    	{
		        	uri = saurl + "/" + file;
		        }
		        else {
		        	uri = spath + "/" + file;
		        }
		    }
		    else
		    if (spath.Contains("://") || spath.Contains(":///"))
		    {
		        uri = spath + "/" + file;
		    }
		    else
		    {
		        uri = "file:///" + spath + "/" + file;
            }
		    return  uri;
	    }
	    public	string	GetURI(string file)
	    {
		    return  GetURI(file,AssetsPath,assetURL);
	    }

		public	static	T	Resource<T>(string fn) where T : UnityEngine.Object
		{
			// "path:name" loads every T at path and returns the one named name, or null when none
			// matches.
			if (fn.Contains(":"))
			{
				string[]	sp = fn.Split(':');

				T[]	sms = Resources.LoadAll<T>(sp[0]);
				return Array.Find(sms, sprite => sprite.name.Equals(sp[1]));
			}
			return Resources.Load<T>(fn);
		}    
      // アセットマウント
		public	static	IEnumerator	AssetBundleMount(string file)
		{
            AssetBundleNames file2 = new AssetBundleNames(file);
            if (_instance != null)
            {
                yield return _instance.AssetLoadeStreamingAssets(file2,false);
            }
		}
		// アセットマウントして読み込む
		public	static	IEnumerator	MountLoad<T>(string file,Action<T> ac) where T : UnityEngine.Object
		{
            AssetBundleNames file2 = new AssetBundleNames(file);
            if (_instance != null)
            {
                yield return _instance.AssetLoadeStreamingAssets(file2,false);
                T obj = _instance.LoadAsset<T>(file2);
                ac(obj);
                _instance.UnloadAssetDB(file2);
            }
		}
		public	static	IEnumerator	MountLoad<T>(AssetBundleNames file2,Action<T> ac) where T : UnityEngine.Object
		{
            if (_instance != null)
            {
                yield return _instance.AssetLoadeStreamingAssets(file2,false);
                T obj = _instance.LoadAsset<T>(file2);
                ac(obj);
                _instance.UnloadAssetDB(file2);
            }
		}

		//アセットアンマウント
		public	static	void	AssetBundleUnMount(string pd,bool b=false)
		{
            // b is not passed on; the bundle is only marked and is released by
            // UnloadAssetDBProcesas.
            if (_instance != null)
            {
			    _instance.UnloadAssetDB(pd,false);
            }
		}
		public	static	void	AssetBundleUnMountContains(string pd)
		{
            if (_instance != null)
            {
			    _instance.UnloadAssetDBContains(pd);
            }
		}

	    //--------------------------------------
	    IEnumerator	AssetLoadeStreamingAssets_local(string pat,AssetBundleNames callback)
	    {
		    // LoadFromFile is synchronous, and yield break only makes this usable as a coroutine
		    // step. On failure error becomes 1 and message is left as it was.
		    AssetBundle bundle = AssetBundle.LoadFromFile(pat);
			if (bundle != null)
			{
		        assetDB[callback.bundle] = new AssetDBElement(bundle);
				callback.message = "LoadAssetBundle.localload("+callback.bundle+")= "+pat;
				callback.error = 0;
			}
			else
			{
				callback.error = 1;
	        }
		    yield break;
	    }
	    IEnumerator	AssetLoadeStreamingAssets_http(string pat,AssetBundleNames callback)
	    {
		    CDebug.Logx(CDEnum.CORE,"LoadAsset.LoadAssetBundle = {0}",pat);
	       	// On success the downloaded bundle is registered with error 0; otherwise the request
	       	// error text is stored with error 1.
	       	using (UnityWebRequest dl = UnityWebRequestAssetBundle.GetAssetBundle(pat))
	       	{
		    	CDebug.Logx(CDEnum.CORE,"LoadAsset.LoadAssetBundle.conect = {0}",pat);
		       	yield return dl.SendWebRequest();
		       	if (string.IsNullOrEmpty(dl.error))
		       	{
		       		assetDB[callback.bundle] 
		       			 = new AssetDBElement(DownloadHandlerAssetBundle.GetContent(dl));
		    		callback.message = "LoadAssetBundle.download= "+callback.bundle
		    							+" -> "+assetDB[callback.bundle];
		    		callback.error = 0;
				} else
				{
					callback.message = "LoadAssetBundle.error= "+dl.error;
					callback.error = 1;
		        }
		    }
	    }

		public	IEnumerator	AssetLoadeStreamingAssets(AssetBundleNames callback,bool ch)
		{
		    callback.message = "nothing";
	        // Nothing is loaded when the bundle is already mounted.
	        if (!assetDB.ContainsKey(callback.bundle))
	        {
				callback.message = "LoadAssetBundle.nonload = "+callback.bundle;
				string impath = Path.Combine(GetAssetsPath2(), callback.bundle);
				string tpath = Path.Combine(Application.temporaryCachePath, callback.bundle);
				// ファイルの探索
                yield return AssetLoadeStreamingAssets_local(impath,callback);
                if (callback.error!=0)
                {
                	yield return AssetLoadeStreamingAssets_local(tpath,callback);
                }
                if (callback.error!=0 && LoadHTTP)
                {
					string path = assetURL + "/" + callback.bundle;
                    yield return AssetLoadeStreamingAssets_http(path,callback);
                }
	        }
	        else
	        {
		        // Clears a pending unload mark so a queued release does not drop a bundle that is
		        // in use again.
		        assetDB[callback.bundle].SetLoad();
				callback.message = "LoadAssetBundle.DB("+callback.bundle+")= true";
			}
		    if (callback.message.Contains("ERROR!"))
		    {
		    	CDebug.SysError("LoadAsset.{0}",callback.message);
			}
			else
			{
		    	CDebug.Logx(CDEnum.CORE,"LoadAsset.{0}",callback.message);
			}
		}

	    /// <summary>
	    /// Needs the bundle to be mounted already; it loads the asset and then marks the bundle for
	    /// release.
	    /// </summary>
	    public	static	T	LoadToUnMount<T>(string fn)	where	T: UnityEngine.Object
	    {
		    T	bj = default(T);
		    if (_instance != null)
		    {
		        AssetBundleNames rv = new AssetBundleNames(fn);
				bj = _instance.LoadAsset<T>(rv);
				_instance.UnloadAssetDB(rv);
			} 
		    return bj;
	    }

	    /// <summary>
	    /// Collects references so that UnMountList can mark them all in one pass later.
	    /// </summary>
	    public	static	void SetUnMountList(string fn,List<AssetBundleNames> ls)
	    {
		    if ((_instance != null) && (ls != null))
		    {
		        AssetBundleNames rv = new AssetBundleNames(fn);
				ls.Add(rv);
	        }
	    }
	    public	static	void UnMountList(List<AssetBundleNames> ls)
	    {
		    if (_instance != null)
		    {
		        foreach (AssetBundleNames rv in ls)
		        {
			        _instance.UnloadAssetDB(rv);
                }
	        }
	    }

	    //--------------
        public	static	T	Load<T>(string fn) where T: UnityEngine.Object
        {
		    // Returns null when there is no instance or the bundle is not mounted.
		    T	bj = default(T);
		    if (_instance != null)
		    {
		        AssetBundleNames rv = new AssetBundleNames(fn);
				bj = _instance.LoadAsset<T>(rv);
			} 
		    return bj;
        }	 
        /// <summary>
        /// Unlike Load(fn), these overloads use _instance without a null check.
        /// </summary>
        public	static	T	Load<T>(string bu,string fn) where T: UnityEngine.Object
        {
		    AssetBundleNames rv = new AssetBundleNames(bu,fn);
			return _instance.LoadAsset<T>(rv);
        }
        public	static	T	Load<T>(string bu,string fn,string sb) where T: UnityEngine.Object
        {
		    AssetBundleNames rv = new AssetBundleNames(bu,fn,sb);
			return _instance.LoadAsset<T>(rv);
        }
		public	static	T	Load<T>(AssetBundleNames rv) where T: UnityEngine.Object
		{
			return _instance.LoadAsset<T>(rv);
		}

		public	T	LoadAsset<T>(AssetBundleNames rv)	where T: UnityEngine.Object
		{
		    T	mAsset = default(T);
			try
			{
		        // An unmounted bundle yields null plus an error log, and any exception is
		        // swallowed, leaving null.
		        if (assetDB.ContainsKey(rv.bundle))
		        {
		            // With sub, every sub-asset of file is loaded and the first named sub is
		            // returned, e.g. a sprite sheet "icons" with sub "sword".
		            if (!string.IsNullOrEmpty(rv.sub))
		            {
		                T[] ms = assetDB[rv.bundle].bundle.LoadAssetWithSubAssets<T>(rv.file);
		                for (int n=0;n<ms.Length;n++)
		                {
		                    if(ms[n].name == rv.sub)
		                    {
		                        mAsset = ms[n]; break;
		                    }
	                    }
		            }
		            else
		            {
				        mAsset = assetDB[rv.bundle].bundle.LoadAsset<T>(rv.file);
					}
				}
			    CDebug.Logx(CDEnum.CORE,"LoadAsset.AssetDB({0})= {1}",rv.bundle,assetDB.ContainsKey(rv.bundle));
				if (mAsset==null)
				{
					CDebug.SysError("LoadAsset.ERORR! = {0}@{1}:{2}",rv.bundle,rv.file,rv.sub);
				}
				else
				{
					CDebug.Logx(CDEnum.CORE,"LoadAsset.loaded = {0}@{1}:{2}",rv.bundle,rv.file,rv.sub);
				}
			}
		    catch (Exception)
			{
			}
		    return	mAsset;
		}

	    //-----------------------------
		// 画像ファイルのみのコントロール
		public	static	void	UpdateImage(Image sp,string ff)
		{
		    AssetBundleNames rv = new AssetBundleNames(ff);
		    if (ff == "")
		    {
		        sp.sprite = null; return;
		    }
		    if (sp.sprite == null || sp.name != rv.file)
		    {
			    sp.sprite = Load<Sprite>(rv);
		    }
		}

	    //------------------------------
		// 登録されているアセットのURL
	    public	string	assetURL = "";
		public	bool	LoadHTTP;
		public	bool	testMode=true;
		public	readonly	static	string	KeyName = "_EditorStreamingAssetsPath";

		/// <summary>
		/// Static; set by Awake and read by GetURI(file).
		/// </summary>
		public	static	string	AssetsPath;
	}
}
