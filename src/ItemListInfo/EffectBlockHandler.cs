/*
 * Shows one skill effect with its icon, name, level and comment. Null data or an empty id hides
 * the panel and clears the attached expander data.
 */
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;
using UnityEngine;
using UnityEngine.UI;

namespace ItemListInfo
{
	/// <summary>
	/// 効果(パッシブ・エクストラ)1件の表示
	/// </summary>
	public class EffectBlockHandler : CoreMonoBehaviour
	{
		[SerializeField] private GameObject _panel;
		[SerializeField] private Image _icon;
		[SerializeField] private ValueControl _name;
		[SerializeField] private ValueControl _comment;
		[SerializeField, SetComponent("this")] private ExpanderData _expanderData;

		public void ViewData(StatusSkillData sd)
		{
			if (sd != null && !string.IsNullOrEmpty(sd.id))
			{
				_expanderData.Set(sd);
				if (_icon != null)
				{
					// The icon is loaded from the status icon bundle by appending sd.icon to the
					// bundle name.
					_icon.sprite = AssetLoad.Load<Sprite>(new AssetBundleNames("commonresource@icon_status_64:" + sd.icon));
				}
				if (_name != null)
				{
					_name.text = sd.name;
					// The skill level goes into value1 of the name control.
					_name.value1 = sd.level;
				}
				if (_comment != null)
				{
					_comment.text = sd.comment;
				}
				_panel.SetActive(true);
			}
			else
			{
				_expanderData.Set(null);
				_panel.SetActive(false);
			}
		}
	}
}
