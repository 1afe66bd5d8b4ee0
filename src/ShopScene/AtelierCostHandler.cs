/*
 * Shows the cost and materials for an atelier action and enables the confirm button only when both
 * are covered. The price is compared with resource[0] of the saved game data. Each shown material
 * must have enough held for its need. Null cost data clears the price and hides every material
 * row.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;

namespace ShopScene
{
	/// <summary>
	/// アトリエの費用と素材の表示(分解・強化・魔石装着・魔石作製の共通)
	/// </summary>
	public abstract class AtelierCostHandler : CoreMonoBehaviour
	{
		/// <summary>
		/// 費用(value1:合計)
		/// </summary>
		[SerializeField] protected ValueControl _cost;
		/// <summary>
		/// 素材(value1:必要数 value2:所持数)
		/// </summary>
		[SerializeField] protected ValueListControl _mates;
		[SerializeField] protected ButtonExpander _done;

		/// <summary>
		/// 費用を表示する。null なら消す
		/// </summary>
		public void ViewDataCost(ShopTotalCost tc)
		{
			if (_cost != null)
			{
				_cost.value1 = tc != null ? tc.totalprice : 0;
			}
			// Example: a total of 500 with 400 in resource[0] leaves the button disabled.
			bool enough = tc != null && tc.totalprice <= UserDataSet.Save.gameData.resource[0];
			if (_mates != null)
			{
				for (int i = 0; i < _mates.Count; i++)
				{
					// Rows beyond the number of needed materials are hidden.
					bool b = tc != null && i < tc.mates.Count;
					_mates[i].gameObject.SetActive(b);
					if (b)
					{
						_mates[i].value1 = tc.mates[i].numbercost;
						_mates[i].value2 = tc.mates[i].number;
						// Any single material short of its need disables the button.
						if (tc.mates[i].numbercost > tc.mates[i].number)
						{
							enough = false;
						}
					}
				}
			}
			if (_done != null)
			{
				_done.interactable = enough;
			}
		}
	}
}
