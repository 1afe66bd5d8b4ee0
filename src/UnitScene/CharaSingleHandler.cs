/*
 * Draws one character's face, HP and MP gauges, leader marker and frame panel, or hides them when
 * given null. The face sprite is loaded once and cached on the status object, so later views of
 * the same data reuse it. Most parts are skipped when unassigned, but the panel is used without a
 * null check.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;
using static FunctionSets.StatusJunction;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

namespace UnitScene
{
	////
	/// CharaSingleを表示する
	///
	public class CharaSingleHandler : CoreMonoBehaviour
	{
		[SerializeField,SetComponent("Flame/panel")] private GameObject _panel;

		[SerializeField, SetComponent("face")] private Image _image;
		[SerializeField, SetComponent("hp")] private ValueControl _hp;
		[SerializeField, SetComponent("mp")] private ValueControl _mp;

		[SerializeField] private GameObject _loader;

		[SerializeField] private GameObject _check;
		
		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{

		}

		public void ViewData( StatusData sd )
		{
			if ( sd != null )
			{
				if ( _image != null )
				{
					// With no sub-image name, the image keeps its current active state and sprite.
					if ( !string.IsNullOrEmpty(sd.subimage) )
					{
						_image.gameObject.SetActive(true);
						// Loads the sprite only on first view and stores it in sd.sprite for
						// reuse.
						if ( sd.sprite == null )
						{
							var ab = new AssetBundleNames(sd.subimage);
							sd.sprite = AssetLoad.Load<Sprite>(ab);
						}
						_image.sprite = sd.sprite;
					}
				}
				if ( _hp != null )
				{
					_hp.gameObject.SetActive(true);
					_hp.value1 = sd.hp.now;
					_hp.max1 = sd.hp.max;
				}
				if ( _mp != null )
				{
					_mp.gameObject.SetActive(true);
					_mp.value1 = sd.mp.now;
					_mp.max1 = sd.mp.max;
				}
				if ( _loader != null )
				{
					// The leader marker follows the leader flag on each view.
					_loader.SetActive(sd.leader);
				}

				_panel.SetActive(true);
			}else{
				ViewClear();
			}
		}

		/// <summary>
		/// Hides the face, leader marker, panel and check mark. The hp and mp gauges are left as
		/// they are.
		/// </summary>
		public void ViewClear()
		{
			if (_image != null)
			{
				_image.gameObject.SetActive(false);
			}
			if (_loader != null)
			{
				_loader.gameObject.SetActive(false);
			}
			_panel.SetActive(false);
			if (_check != null)
			{
				_check.SetActive(false);
			}
		}

		/// <summary>
		/// Toggles the check mark independently of the displayed data.
		/// </summary>
		public void SetCheck( bool b )
		{
			if (_check != null)
			{
				_check.SetActive(b);
			}
		}
	}
}
