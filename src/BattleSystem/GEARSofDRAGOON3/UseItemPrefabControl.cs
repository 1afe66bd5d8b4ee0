using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem.SoundManager;
using DataSet;

namespace BattleSystem.GEARSofDRAGOON3
{
	/// <summary>
	/// バトルのアイテム使用ウィンドウに並ぶアイテム1つ。
	/// 選ぶと味方選択を出し、選んだ味方へアイテムを使う。
	/// </summary>
	public class UseItemPrefabControl : MonoBehaviour
	{
		[SerializeField] private Image				itemImage;
		[SerializeField] private TextMeshProUGUI	itemName;
		[SerializeField] private TextMeshProUGUI	itemNumber;
		[SerializeField] private Button				_button;
		[SerializeField] private ItemUseControl		itemUse;
		/// 味方選択ウィンドウを出す位置
		public Transform allysPosition;

		private BattleControl	ctrl;
		private int				itemNo;
		private string			comment;

		public ItemData DATA { get; private set; }

		public void SetInitialize(BattleControl cl, int n)
		{
			ctrl	= cl;
			itemNo	= n;
		}

		public void SetData(Sprite image, int number, string name, string cm, ItemData data)
		{
			itemImage.sprite	= image;
			itemNumber.text		= number.ToString();
			itemName.text		= name;
			comment				= cm;
			DATA				= data;
		}

		public void SwitchButton(bool sw)
		{
			_button.interactable = sw;
		}

		/// アイテムの効果 (回復系)
		public SkillData GetSkillData()
		{
			ActiveSkillData ad = UserDataSet.Save.activeSkill.GetActiveSkill(DATA.datas.active.id);
			if (ad == null)
			{
				return null;
			}
			return ad.datas.effect.Find(a => a != null && ExtraConstants.ITEM_USESKILL.Contains(a.id));
		}

		/// 戦闘不能の味方に使えるか
		public bool GetDeathTargetSkill()
		{
			ActiveSkillData ad = UserDataSet.Save.activeSkill.GetActiveSkill(DATA.datas.active.id);
			return ad != null && ad.datas.effect.Exists(a => a != null && ExtraConstants.ITEM_CHECKSKILL.Contains(a.id));
		}

		/// アイテムを選ぶ
		public void OnClick()
		{
			CDebug.Logx(CDEnum.BTL, "アイテム選択：" + DATA.datas.name);
			SoundManager5.Instance.PlaySystem("", "effectaudio/TN03s", 0f);
			ctrl.ui.rightClickPermit = true;
			itemUse.currentItem = itemNo;
			itemUse.SwitchUseItemButton(false);
			itemUse.ViewSelectAlly();
		}

		public void OnEnter()
		{
			itemUse.info.Init(comment);
		}

		/// 味方を選んで使う
		public void SubmitSelsectAlly(int no)
		{
			ctrl.ui.rightClickPermit = false;
			itemUse.info.ClearText();
			itemUse.selectAlly.SetActive(false);
			DivisionData atk = ctrl.calc.battleParty[0].division[ctrl.currentCommander];
			DivisionData def = ctrl.calc.battleParty[0].division[no];
			CDebug.Logx(CDEnum.BTL, "アイテム使用：" + DATA.datas.name + " → " + def.unique);
			FunctionDataSet.Instance.itemDataF.ExecItem(DATA.datas.id, atk, def);
			itemUse.HideWindow();
		}

		/// 味方選択をやめる
		public void CancelSelsectAlly()
		{
			itemUse.selectAlly.SetActive(false);
			itemUse.info.ClearText();
			itemUse.SwitchUseItemButton(true);
			ctrl.ui.rightClickPermit = true;
		}
	}
}
