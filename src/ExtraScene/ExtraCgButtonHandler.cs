/*
 * One thumbnail entry in the extra list. SetData activates it, copies the data and index into its
 * ExpanderData, and shows the image only when the entry is viewable and has a file name, loading
 * the sprite from the extraimage@ prefix plus that name. ClearData clears the data and hides the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;

namespace ExtraScene
{
	/// <summary>
	/// おまけ画面の一覧の1項目(サムネイル)
	/// </summary>
	public class ExtraCgButtonHandler : CoreMonoBehaviour
	{
		[SerializeField] private ButtonExpander _button = null;
		[SerializeField] private Image _image = null;
		/// <summary>
		/// 未開放の時の表示
		/// </summary>
		[SerializeField] private GameObject _lock = null;
		[SerializeField, SetComponent("this")] private ExpanderData _expanderData = null;

		public void SetData(ButtonDatas dat)
		{
			gameObject.SetActive(true);
			_expanderData.Set(dat);
			_expanderData.index = dat.index;
			bool open = dat.view && !string.IsNullOrEmpty(dat.file);
			if (_image != null)
			{
				_image.gameObject.SetActive(open);
				if (open)
				{
					_image.sprite = AssetLoad.Load<Sprite>("extraimage@" + dat.file);
				}
			}
			if (_lock != null)
			{
				// The lock and the button follow view alone. A viewable entry with an empty file
				// therefore shows neither image nor lock but stays clickable.
				_lock.SetActive(!dat.view);
			}
			if (_button != null)
			{
				_button.interactable = dat.view;
			}
		}

		public void ClearData()
		{
			_expanderData.Clear();
			gameObject.SetActive(false);
		}
	}
}
