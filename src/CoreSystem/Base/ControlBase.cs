/*
 * Base for modal screens that CoreModalControl drives through ICoreModalControl. It forwards input
 * lock requests to CoreModalControl, reports its enabled state, raycasters and selectables, and
 * gives default open, close and input handlers. Subclasses must provide OnOpen and OnKeyUpdate.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
	/// <summary>
	/// モーダル画面の制御基底。CoreModalControl から ICoreModalControl として開閉と入力を受ける。
	/// </summary>
	public abstract class ControlBase : CoreMonoBehaviour, ICoreModalControl
	{
		[SerializeField]
		private	bool	_focusActive = true;

		/// 画面の切り替え演出("CoreSystem/FrontView")
		protected	FrontView	_FrontView
		{
			// Searches the scene by path on every access and returns null when the object is
			// missing.
			get
			{
				FrontView front = null;
				GameObject obj = GameObject.Find("CoreSystem/FrontView");
				if (obj != null)
				{
					front = obj.GetComponent<FrontView>();
				}
				return front;
			}
		}

		//---------------------------------------------------------------------------
		// 入力の停止と開放
		//---------------------------------------------------------------------------
		public	void	OnlockInput()
		{
			CoreModalControl.Instance.SetLock(false);
		}

		public	void	OnUnlockInput()
		{
			CoreModalControl.Instance.SetLock(true);
		}

		/// 入力を開放し、最初の選択肢を選択する
		public	void	OnUnlockInputFirst()
		{
			// Uses the first Selectable found on this object or its active children, and passes
			// null when there is none.
			Selectable first = GetComponentInChildren<Selectable>();
			CoreModalControl.Instance.SetLock(true, first != null ? first.gameObject : null);
		}

		/// 自身をモーダルとして開く
		public	void	ActiveModalGameObject()
		{
			CoreModalControl.Instance.ActiveModal(gameObject);
		}

		public	bool	IsEmpty(string s)
		{
			return string.IsNullOrEmpty(s);
		}

		public	GraphicRaycaster[]	GetRaycastList()
		{
			// Includes inactive children, so SetRaycastEnabled also switches raycasters under
			// hidden objects.
			return GetComponentsInChildren<GraphicRaycaster>(true);
		}

		//---------------------------------------------------------------------------
		// ICoreModalControl
		//---------------------------------------------------------------------------
		public	virtual	bool	GetFocusActive()
		{
			return _focusActive;
		}

		public	virtual	bool	GetEnabled()
		{
			return enabled;
		}

		public	virtual	void	SetEnabled(bool e)
		{
			enabled = e;
		}

		public	virtual	GameObject	GetGameObject()
		{
			return gameObject;
		}

		public	virtual	int		GetSelectableTabListCount()
		{
			// Counts only Selectables on active objects, unlike GetRaycastList.
			return GetComponentsInChildren<Selectable>().Length;
		}

		public	virtual	void	SetRaycastEnabled(bool b)
		{
			foreach (GraphicRaycaster gr in GetRaycastList())
			{
				gr.enabled = b;
			}
		}

		public	virtual	IEnumerator	OnLoadAsset()
		{
			yield break;
		}

		public	virtual	void	OnPreOpen(GameObject robj)
		{
			CDebug.Logx(CDEnum.CORE, "{0}.OnPreOpen({1})", name, robj != null ? robj.name : "");
		}

		public	abstract	IEnumerator	OnOpen();

		/// <summary>
		/// The default close only clears IsShow.
		/// </summary>
		public	virtual	IEnumerator	OnClose()
		{
			IsShow = false;
			yield break;
		}

		public	virtual	void	StopPrtocess()
		{
		}

		public	abstract	void	OnKeyUpdate();

		public	virtual	void	OnRightClick()
		{
		}

		public	virtual	void	OnClick()
		{
		}

		/// 描画更新を子の ICallUpdareDraw に伝える
		public	virtual	void	CallUpdateDrawEvent()
		{
			// Only active children that implement ICallUpdareDraw are notified.
			foreach (ICallUpdareDraw cu in GetComponentsInChildren<ICallUpdareDraw>())
			{
				cu.OnCallUpdareDraw();
			}
		}
	}
}
