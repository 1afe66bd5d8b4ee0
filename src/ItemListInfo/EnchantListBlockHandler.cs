/*
 * Shows one enchant's name and comment. Null hides the row and clears the expander data.
 */
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;
using UnityEngine;

namespace ItemListInfo
{
	/// <summary>
	/// エンチャント一覧の1行
	/// </summary>
	public class EnchantListBlockHandler : CoreMonoBehaviour
	{
		[SerializeField] private GameObject _panel;
		[SerializeField] private ValueControl _name;
		[SerializeField] private ValueControl _comment;
		[SerializeField, SetComponent("this")] private ExpanderData _expanderData;

		public void SetData(StatusEnchantData d)
		{
			if (d != null)
			{
				// The data is attached to the row even when the name or comment control is not
				// assigned.
				_expanderData.Set(d);
				if (_name != null)
				{
					_name.text = d.name;
				}
				if (_comment != null)
				{
					_comment.text = d.comment;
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
