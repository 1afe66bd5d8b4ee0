/*
 * Base panel for acting on a selected item. ViewData shows the panel for an item and calls
 * ViewClear for null. The buttons, the counter, the gold display and the other fields are left for
 * subclasses to use.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;

namespace ItemListInfo
{
	/// <summary>
	/// 選択中アイテムの操作パネル(購入・売却など)の基底。
	/// 継承先で ViewData / ViewClear を実装する
	/// </summary>
	public class ItemEditHandler : CoreMonoBehaviour
	{
		[SerializeField] protected ItemInfoHandler _itemInfo;
		[SerializeField] protected SkillSetListHandler _itemList;
		[SerializeField] protected GameObject _panel;
		[SerializeField] protected ValueCountUpDownControl _count;
		[SerializeField] protected ValueControl _gold;
		[SerializeField] protected ButtonExpander _del;
		[SerializeField] protected ButtonExpander _done;
		[SerializeField] protected SceneBottomMenuHandler _sceneBottomMenu;
		[SerializeField] protected ButtonImageSoundObject _buttonImage;
		[SerializeField] protected bool _one;

		/// <summary>
		/// アイテムを表示する
		/// </summary>
		public virtual void ViewData(ItemsData im)
		{
			if (im != null)
			{
				_panel.SetActive(true);
			}
			else
			{
				// This is a virtual call, so a subclass's ViewClear runs here.
				ViewClear();
			}
		}

		/// <summary>
		/// 表示を消す
		/// </summary>
		public virtual void ViewClear()
		{
			// The base version only hides the panel.
			_panel.SetActive(false);
		}
	}
}
