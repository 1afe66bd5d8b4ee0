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
				return;
			}
			_panel.SetActive(true);
			if (_name != null)
			{
				_name.text = status.name;
			}
			if (_charaimage != null && !StringExtensions.IsEmpty(status.image))
			{
				_charaimage.sprite = AssetLoad.Load<Sprite>(new AssetBundleNames(status.image));
			}
			if (_level != null)
			{
				_level.value1 = status.level.now;
			}
			if (_hp != null)
			{
				_hp.value1 = status.hp.now;
				_hp.max1 = status.hp.max;
			}
			if (_mp != null)
			{
				_mp.value1 = status.mp.now;
				_mp.max1 = status.mp.max;
			}
			if (_pow != null)
			{
				_pow.value1 = status.pow.now;
				_pow.value2 = status.pow.add;
			}
			if (_def != null)
			{
				_def.value1 = status.def.now;
				_def.value2 = status.def.add;
			}
			if (_spd != null)
			{
				_spd.value1 = status.spd.now;
				_spd.value2 = status.spd.add;
			}
			if (_tec != null)
			{
				_tec.value1 = status.tec.now;
				_tec.value2 = status.tec.add;
			}
			if (_mnd != null)
			{
				_mnd.value1 = status.mnd.now;
				_mnd.value2 = status.mnd.add;
			}
		}
	}
}
