/*
 * Modal image viewer. Set stores file names and resets the index. OnOpen, on first open, loads the
 * first image before activating the panel, while a repeat open only unlocks input. OnNext advances
 * to the next image from its asset bundle, or closes through the modal controller after the last
 * one; right-click also closes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;

namespace ExtraScene
{
	/// <summary>
	/// 画像を1枚ずつ表示するモーダル。クリックで次へ、最後で閉じる
	/// </summary>
	public class ImageViewerControl : ControlBase
	{
		[SerializeField] private GameObject _panel = null;
		[SerializeField] private Image _image = null;

		private string[] _files = new string[0];
		private int _index = 0;

		private void Start()
		{
			CoreModalControl.Instance.addModal(gameObject);
			_panel.SetActive(false);
		}

		/// <summary>
		/// 表示する画像(mainimage の名前)を設定する
		/// </summary>
		public void Set(string[] files)
		{
			_files = files;
			_index = 0;
		}

		public override IEnumerator OnOpen()
		{
			// When already shown, opening again keeps the current index and image and only unlocks
			// input.
			if (IsShow)
			{
				OnUnlockInput();
			}
			else
			{
				IsShow = true;
				_index = 0;
				yield return ViewImage();
				_panel.SetActive(true);
				OnUnlockInputFirst();
			}
			yield break;
		}

		public override IEnumerator OnClose()
		{
			IsShow = false;
			_panel.SetActive(false);
			yield break;
		}

		public override void OnKeyUpdate()
		{
		}

		public override void OnRightClick()
		{
			OnHide(null);
		}

		private IEnumerator ViewImage()
		{
			// If the files array is empty or the index is past its end, nothing loads and the
			// previous sprite stays on the image.
			if (_index < _files.Length)
			{
				yield return AssetLoad.AssetBundleMount("mainimage/" + _files[_index]);
				_image.sprite = AssetLoad.LoadToUnMount<Sprite>("mainimage/" + _files[_index]);
			}
		}

		/// <summary>
		/// 次の画像へ。最後なら閉じる
		/// </summary>
		public void OnNext(ButtonEventData e)
		{
			// Incrementing before the check means that with three files, the first two clicks show
			// files 1 and 2 and the third click closes.
			_index++;
			if (_index < _files.Length)
			{
				StartCoroutine(ViewImage());
			}
			else
			{
				OnHide(e);
			}
		}

		public void OnHide(ButtonEventData e)
		{
			// Closing goes through CoreModalControl rather than OnClose directly.
			CoreModalControl.Instance.RestorModal(gameObject, false);
		}
	}
}
