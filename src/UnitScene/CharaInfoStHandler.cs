/*
 * Shows a character's name, image, level and stats. Null status hides the panel. HP and MP show
 * current and maximum values. Attack, defence, speed, technique and mind show current and added
 * values. Any control not assigned is skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;

namespace UnitScene
{
	/// <summary>
	/// キャラのステータス表示
	/// </summary>
	public class CharaInfoStHandler : CoreMonoBehaviour
	{
		/// <summary>
		/// データがない場合に消すパネル
		/// </summary>
		[SerializeField] private GameObject _panel = null;
		[SerializeField] private ValueControl _name = null;
		[SerializeField] private Image _charaimage = null;
		[SerializeField] private ValueControl _level = null;
		[SerializeField] private ValueControl _hp = null;
		[SerializeField] private ValueControl _mp = null;
		[SerializeField] private ValueControl _pow = null;
		[SerializeField] private ValueControl _def = null;
		[SerializeField] private ValueControl _spd = null;
		[SerializeField] private ValueControl _tec = null;
		[SerializeField] private ValueControl _mnd = null;

		public void ViewData(StatusData status)
		{
			if (status == null)
			{
				_panel.SetActive(false);
				// Returns before touching any control, so the controls keep their old values while
				// hidden.
				return;
			}
			_panel.SetActive(true);
			if (_name != null)
			{
				_name.text = status.name;
			}
			// An empty image name keeps the previous sprite.
			if (_charaimage != null && !StringExtensions.IsEmpty(status.image))
			{
				_charaimage.sprite = AssetLoad.Load<Sprite>(new AssetBundleNames(status.image));
			}
			if (_level != null)
			{
				_level.value1 = status.level.now;
			}
			SetNowMax(_hp, status.hp);
			SetNowMax(_mp, status.mp);
			SetNowAdd(_pow, status.pow);
			SetNowAdd(_def, status.def);
			SetNowAdd(_spd, status.spd);
			SetNowAdd(_tec, status.tec);
			SetNowAdd(_mnd, status.mnd);
		}

		/// 現在値と最大値
		static void SetNowMax(ValueControl c, StatusValueData d)
		{
			// An unassigned control is skipped without reading d.
			if (c == null) return;
			c.value1 = d.now;
			c.max1 = d.max;
		}

		/// 現在値と加算値
		static void SetNowAdd(ValueControl c, StatusValueData d)
		{
			if (c == null) return;
			c.value1 = d.now;
			c.value2 = d.add;
		}
	}
}
