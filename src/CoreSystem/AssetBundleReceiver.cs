/*
 * Parses asset references of the form "bundle@file:sub", "bundle:sub" or a bare name into a
 * lowercase bundle name, an extension-less file name and an optional sub-asset name, and keeps
 * them alongside a status message. AssetBundleReceiver also acts as a coroutine wait object: a
 * coroutine that yields it stays suspended until SetDone is called, and Set clears the done and
 * success flags so one instance can be reused. AssetBundleNames performs the same parsing with an
 * error code instead of wait state, and AssetLoad uses it as its reference type.
 * AssetMediaReceiver<T> holds a single value. AssetDBElement wraps a loaded AssetBundle with a
 * flag that marks it for deferred release.
 */
using UnityEngine;
using System;
using System.IO;

namespace CoreSystem {
//---------------------------------------------------------------------
 	// コルーチン内でassetBundel.loadを待機させる
	// クラス化して戻りを制御する
	// while (! aa.isDone);
	// ==>
	// yield return _bundle;
//---------------------------------------------------------------------
    public class AssetBundleReceiver : CustomYieldInstruction
    {
        /// <summary>
        /// Unity polls this while a coroutine yields the instance, so the coroutine resumes once
        /// SetDone has made isDone true.
        /// </summary>
        public override bool keepWaiting
        {
            get
            {
                return !isDone;
            }
        }
        public bool isDone { get; private set; }
        public bool isSuccess { get; private set; }
        public string bundle { get; private set; }
        public string file { get; private set; }
        public string sub { get; private set; }
        public string message { get; set; }

        public  AssetBundleReceiver()
        {
            Set("","","");
        }
        public  AssetBundleReceiver(string bu,string fn,string sb)
        {
            Set(bu,fn,sb);
        }
        // 合成
        public  AssetBundleReceiver(string fn)
        {
            string bu = "";
            string ff = "";
            string sb = "";
            if (fn.Contains("@"))
            {
                string[] sa = fn.Split('@');
                bu = sa[0];
                if (sa[1].Contains(":"))
                {
                    string[] sb2 = sa[1].Split(':');
                    ff = sb2[0];    sb = sb2[1];
                }
                else
                {
                    ff = sa[1];
                }
            }
            else
            if (fn.Contains(":"))
            {
                string[] sa = fn.Split(':');
                // Without "@", the part before ":" names both the bundle and the asset inside it,
                // so such references expect the asset to share its bundle's name.
                bu = sa[0]; ff = sa[0]; sb = sa[1];
            }
            else
            {
                bu = fn; ff = fn;
            }
            // Only the file part loses its directory and extension ("ui/Btn.png" becomes "Btn");
            // the bundle part keeps both and is only lowercased in Set.
            ff = Path.GetFileNameWithoutExtension(ff);
            Set(bu,ff,sb);
        }
        public  AssetBundleReceiver(string bu,string fn)
        {
            string ff = "";
            string sb = "";
            // Here bu is taken as given, and only fn may carry ":sub". For example,
            // ("UI","Icons.png:star") gives "ui", "Icons" and "star".
            if (fn.Contains(":"))
            {
                string[] sa = fn.Split(':');
                 ff = sa[0]; sb = sa[1];
            }
            else
            {
               ff = fn;
            }
            ff = Path.GetFileNameWithoutExtension(ff);
            Set(bu,ff,sb);
        }
    
        /// <summary>
        /// Clears isDone and isSuccess so that reusing the instance starts a fresh wait. Only the
        /// bundle name is lowercased, since that is the lookup key. bu must not be null because
        /// ToLower is called on it.
        /// </summary>
        public	void	Set(string bu,string fn,string sb)
        {
		    isDone = false;
		    isSuccess = false;
            bundle = bu.ToLower();
            file = fn;
            sub = sb;
            message = "";
        }

        /// <summary>
        /// Ends the wait for any coroutine yielding this object; success is recorded separately
        /// through SetSuccess.
        /// </summary>
        public  void    SetDone()
        {
            isDone = true;
        }
        public  void    SetSuccess(bool b)
        {
            isSuccess = b;
        }
    }

    /// <summary>
    /// AssetLoad uses bundle as the assetDB key and file and sub to pick the asset, and its loaders
    /// write message and error (0 on success, 1 on failure) back into this object.
    /// </summary>
    public class AssetBundleNames
    {
        public string bundle { get; private set; }
        public string file { get; private set; }
        public string sub { get; private set; }
        public string message { get; set; }
        public int error { get; set; }

        public  AssetBundleNames()
        {
            Set("","","");
        }
        public  AssetBundleNames(string bu,string fn,string sb)
        {
            Set(bu,fn,sb);
        }
        // 合成
        public  AssetBundleNames(string fn)
        {
            string bu = "";
            string ff = "";
            string sb = "";
            if (fn.Contains("@"))
            {
                string[] sa = fn.Split('@');
                bu = sa[0];
                if (sa[1].Contains(":"))
                {
                    string[] sb2 = sa[1].Split(':');
                    ff = sb2[0];    sb = sb2[1];
                }
                else
                {
                    ff = sa[1];
                }
            }
            else
            if (fn.Contains(":"))
            {
                string[] sa = fn.Split(':');
                bu = sa[0]; ff = sa[0]; sb = sa[1];
            }
            else
            {
                bu = fn; ff = fn;
            }
            ff = Path.GetFileNameWithoutExtension(ff);
            Set(bu,ff,sb);
        }
        public  AssetBundleNames(string bu,string fn)
        {
            string ff = "";
            string sb = "";
            if (fn.Contains(":"))
            {
                string[] sa = fn.Split(':');
                 ff = sa[0]; sb = sa[1];
            }
            else
            {
               ff = fn;
            }
            ff = Path.GetFileNameWithoutExtension(ff);
            Set(bu,ff,sb);
        }
    
        public	void	Set(string bu,string fn,string sb)
        {
            bundle = bu.ToLower();
            file = fn;
            sub = sb;
            message = "";
        }
   }

	/// <summary>
	/// Holds one value of T, which is default(T) until Set is called.
	/// </summary>
	public class AssetMediaReceiver<T>
	{
	    T	_receiver;

	    public	AssetMediaReceiver()
	    {
		    _receiver = default(T);
	    }
	    public	T Get()
	    {
		    return _receiver;
	    }
	    public	void Set(T value)
	    {
		    _receiver = value;
	    }
	}

//---------------------------------------------------------------------
    public   class  AssetDBElement
    {
        public  AssetBundle bundle;
        /// <summary>
        /// When true, the bundle is released by the next Unload() without an argument. SetLoad
        /// clears the flag when the bundle is requested again before that happens.
        /// </summary>
        public  bool        unload;

        public  AssetDBElement()
        {
            bundle = null;
            unload = false;
        }
        public  AssetDBElement(AssetBundle bd)
        {
            bundle = bd;
            unload = false;
        }
        public  void    SetLoad()
        {
            unload = false;
        }
        public  void    SetUnload()
        {
            unload = true;
        }
        /// <summary>
        /// Releases the bundle when it is marked or when b forces it. Passing false to
        /// AssetBundle.Unload keeps assets already loaded from the bundle alive, and bundle is left
        /// null afterwards.
        /// </summary>
        public  void    Unload(bool b=false)
        {
            if (unload | b)
            {
                bundle.Unload(false);
                bundle = null;
            }
        }
    }
}
