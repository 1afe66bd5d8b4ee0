/*
 * Shows a paged window of help images. SetData or SetDataResource fills a static list of image
 * names, and OnShow loads "HelpScene" through CoreModalControl only when the list is non-empty and
 * no load is pending. OnOpen mounts the "helpimage" bundle and draws the first page, the next and
 * previous buttons move _counts, and UpdateDraw loads the texture for that page and updates the
 * page counter. OnClose hides the window and marks the bundle for release. isLoad is cleared in
 * OnDestroy, so another OnShow works after the scene object is gone.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
	/// <summary>
	/// <para>ヘルプウィンドウの管理クラス  HelpControl.cs</para>
	/// <para>起動方法</para>
	/// <para>    CoreSystem.HelpControl.SetDataResource("name");</para>
	/// <para>    CoreSystem.HelpControl.OnShow();</para>
	/// <para>    nameが[system_help.xlsx]内部に設定されている必要がある</para>
	/// <para>終了方法</para>
	/// <para>    CoreSystem.HelpControl.OnHide(gameObject);</para>
	/// </summary>
	public class HelpControl : ControlBase , IHelpControl
	{
		[SerializeField,SetComponent("Stage")]
		RawImage	_Panel;
		[SerializeField,SetComponent("Stage")]
		GameObject	_Target;
		[SerializeField,SetComponent("Stage/panel/HelpCancelButton/Text")]
		Expander.ValueControl	_Text;

		/// <summary>
		/// Static so the list can be filled before the help scene exists and read by the instance
		/// it creates.
		/// </summary>
		static List<string> _files = new List<string>();
		int	_counts = 0;
		public static bool	isLoad = false;

		void	Awake()
		{
			_Target.SetActive(false);
		}
		void	Start()	{}
		void OnDestroy()
		{
			isLoad = false;
		}
		public	static void	OnShow()
		{
			if (isLoad==false && _files.Count > 0)
			{
				isLoad = true;
				Debug.Log("OnShow = " + isLoad.ToString());
                CoreModalControl.Instance.LoadScene("HelpScene");
			}
		}
		public	static void OnHide(GameObject o)
		{
			if (isLoad == true)
			{
				Debug.Log("OnShow = " + isLoad.ToString());
				CoreModalControl.Instance.RestorModalUnloadScene(o, "HelpScene");
			}
		}
		public	void	OnCloseDone(Expander.ButtonEventData b)
		{
			OnHide(this.gameObject);
		}
		public	void	OnNextDone(Expander.ButtonEventData b)
		{
			// Stops at the last page; OnRevDone stops at the first.
			if (_counts<_files.Count-1)
			{
				_counts++;
				UpdateDraw();
			}
		}
		public	void	OnRevDone(Expander.ButtonEventData b)
		{
			if (_counts>0)
			{
				_counts--;
				UpdateDraw();
			}
		}


        void UpdateDraw()
        {
		    if (_files.Count>0 && _counts<_files.Count) {
                // A name "move" becomes "helpimage@move", i.e. file "move" in bundle "helpimage".
                // The counter shows a 1-based page out of the list length.
                string mpath = string.Format("helpimage@{0}", _files[_counts]);
                _Panel.texture = (Texture)AssetLoad.Load<Texture2D>(mpath);
                _Text.value1 = _counts + 1;
                _Text.max1 = _files.Count;
		    }	
        }

        void Update()
        {
		}

        public override IEnumerator OnOpen()
        {
            // Mounting must finish before UpdateDraw, because Load reads only from bundles that
            // are already mounted.
            yield return AssetLoad.AssetBundleMount("helpimage");
            IsShow = true;
    	    _counts = 0;
		    UpdateDraw();
		    _Target.SetActive(true);
		    OnUnlockInputFirst();
        }
        public override IEnumerator OnClose()
        {
            OnlockInput();
            IsShow = false;
            _Target.SetActive(false);
            // Only marks the bundle; it is released at the next UnloadAssetDBProcesas.
            AssetLoad.AssetBundleUnMount("helpimage");
            yield break;
        }

		//------------------------
        public override void OnKeyUpdate()
        {
            // F1 closes the window by clicking the cancel button.
            if (Input.GetKeyDown(KeyCode.F1))
            {
                CoreModalControl.ExecuteEventClick("HelpCancelButton");    
            }
        }
        //------------------------

	    // bundle内に登録、名前=ファイル名の短縮形
	    public	static void	SetData(string s)
	    {
    		// The trailing comma is trimmed so "a,b," gives two names; an empty string still gives
    		// one empty name.
    		_files = new List<string>(s.TrimEnd(',').Split(','));
	    }
   	    // xlsxで登録、ファイル名で指定
   	    public	static void	SetDataResource(string s)
	    {
		    _files = TextResource.GetList("system_help",s, false);
	    }

    }
}
