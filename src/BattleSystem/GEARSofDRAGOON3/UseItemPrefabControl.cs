/*
 * Represents one selectable item in the battle item window. Call SetInitialize and SetData first.
 * OnClick records this item's index on ItemUseControl and opens ally selection. SubmitSelsectAlly
 * then turns the chosen ally into a battle command, or CancelSelsectAlly re-enables the item
 * buttons. The battle UI's rightClickPermit is on while an ally is being chosen and off once the
 * command is given.
 */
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
			// Returns the first effect of the item's active skill whose ID is in ITEM_USESKILL.
			// Returns null if the skill is not found or no effect matches.
			return ad.datas.effect.Find(a => a != null && ExtraConstants.ITEM_USESKILL.Contains(a.id));
		}

		/// 戦闘不能の味方に使えるか
		public bool GetDeathTargetSkill()
		{
			ActiveSkillData ad = UserDataSet.Save.activeSkill.GetActiveSkill(DATA.datas.active.id);
			// True only when the active skill exists and has an effect listed in ITEM_CHECKSKILL.
			return ad != null && ad.datas.effect.Exists(a => a != null && ExtraConstants.ITEM_CHECKSKILL.Contains(a.id));
		}

		/// アイテムを選ぶ
		public void OnClick()
		{
			CDebug.Logx(CDEnum.BTL, "アイテム選択：" + DATA.datas.name);
			SoundManager5.Instance.PlaySystem("", "effectaudio/TN03s", 0f);
			ctrl.ui.rightClickPermit = true;
			// Uses the index from SetInitialize, so the ally choice is tied to this entry.
			itemUse.currentItem = itemNo;
			itemUse.SwitchUseItemButton(false);
			itemUse.ViewSelectAlly();
		}

		public void OnEnter()
		{
			itemUse.info.Init(comment);
		}

		/// 味方を選んでコマンドにする (仮消費: 取消で BattleControl が戻し、実行で BattleCalc が消費する)
		public void SubmitSelsectAlly(int no)
		{
			ctrl.ui.rightClickPermit = false;
			itemUse.info.ClearText();
			itemUse.selectAlly.SetActive(false);
			CDebug.Logx(CDEnum.BTL, "アイテム使用：" + DATA.datas.name + " → " + no);
			// Stores the chosen ally as the target for the commander currently entering orders.
			ctrl.calc.p2pTargetList[ctrl.currentCommander] = no;
			// Reserves one unit of the item for this command before the command is entered.
			DATA.cost += 1;
			ctrl.InputCommands(10, UserDataSet.Save.activeSkill.GetActiveSkill(DATA.datas.active.id), 1);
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
