/*
 * Shows one skill card. It stores the StatusSkillData on the card's ExpanderData, then sets the
 * icon, name and level, and greys the icon while the level is zero or below.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;

namespace UnitScene
{
	////
	/// スキルカード1枚の表示
	///
	public class CharaListCardHandler : CoreMonoBehaviour
	{
		[SerializeField] private Image _icon;
		[SerializeField] private ValueControl _name;
		[SerializeField] private ValueControl _level;
		[SerializeField, SetComponent("this")] private ExpanderData _expanderData;

		public void ViewData(StatusSkillData sd)
		{
			// This runs before the null check, so a null is still stored while the icon, name and
			// level keep their old values.
			_expanderData.Set(sd);
			if (sd == null)
			{
				return;
			}
			if (_icon != null)
			{
				_icon.sprite = AssetLoad.Load<Sprite>(new AssetBundleNames("commonresource@icon_status_64:" + sd.icon));
				_icon.color = sd.level > 0 ? Color.white : Color.gray;
			}
			if (_name != null)
			{
				_name.text = sd.name;
			}
			if (_level != null)
			{
				_level.value1 = sd.level;
			}
		}
	}
}
