/*
 * Fills one reserve-member button. The face comes from the first unit's image key, the name from
 * dd.unique, and HP and MP are shown as current/max.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
using DataSet;

namespace BattleSystem.GEARSofDRAGOON3
{
	/// <summary>
	/// キャラクター情報の控えメンバー選択ボタン1つ (顔・名前・HP・MP)。
	/// </summary>
	public class CharacterInformationReserveSelectorPrefabControl : MonoBehaviour
	{
		[SerializeField] private Image				face;
		[SerializeField] private TextMeshProUGUI	nameText;
		[SerializeField] private TextMeshProUGUI	hpText;
		[SerializeField] private TextMeshProUGUI	mpText;

		public void SetDivisionData(DivisionData dd, StatusCode c)
		{
			face.sprite		= AssetLoad.Load<Sprite>(string.Format("faces@bf_{0}:E00", dd.units[0].unitDatas.image));
			nameText.text	= dd.unique;
			// Index 0 of hp holds the maximum and index 1 the current value, so hp [120, 85] shows
			// "85/120". With fewer than two entries the text keeps its previous value.
			if (c.hp.Count > 1)
			{
				hpText.text = string.Format("{0}/{1}", c.hp[1], c.hp[0]);
			}
			if (c.mp.Count > 1)
			{
				mpText.text = string.Format("{0}/{1}", c.mp[1], c.mp[0]);
			}
		}
	}
}
