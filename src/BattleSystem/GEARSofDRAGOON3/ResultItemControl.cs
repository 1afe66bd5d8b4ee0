/*
 * Drives one dropped-item cell on the battle result screen. Initialize copies the drop record and
 * branches on its category. It either takes an equipment unit from the saved drop list or builds a
 * stack item from saved item data, then fills the icon, name, rank and count. itemType records
 * which branch was taken and steers the tooltips, the logging and GetItemDatas, which adds stack
 * items to the inventory. Stack items have dragging switched off. While a drag runs, tooltips are
 * off and the result controller's trash-box colour follows whether the pointer is over a
 * DropReciever.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using DG.Tweening;
using CoreSystem;
using CoreSystem.SoundManager;
using CoreSystem.Expander;
using static UserDataSet;
using DataSet;
using static BattleSystem.GEARSofDRAGOON3.ResultCode;

namespace BattleSystem.GEARSofDRAGOON3
{
    /// <summary>
    /// 【バトル】リザルト装備子クラス
    /// </summary>
    public class ResultItemControl : MonoBehaviour
    {
        [SerializeField]
        UiHandler ui;
        [SerializeField]
        Image back;
        [SerializeField]
        Image flame;
        [SerializeField]
        Image icon;
        [SerializeField]
        TextMeshProUGUI unique;
        [SerializeField]
        TextMeshProUGUI count;
        [SerializeField]
        Image rank;
        [SerializeField]
        Button button;
        [SerializeField]
        GameObject onMouseImage;

        [SerializeField]
        List<Sprite> baseImages, flameImages;
        [SerializeField]
        EquipTooltipControl equipTooltipprefab;
        [SerializeField]
        StackitemTooltipControl stackitemTooltipprefab;
        [SerializeField]
        List<Sprite> rankImage;

        BattleResultControl resultCtrl;
        ResultTreasureDatas drop = new ResultTreasureDatas();
        DataSet.ItemData item;
        UnitData unit;
        Coroutine coroutine;
        /// <summary>
        /// Set in Initialize: 0 for stack items, 1 for equipment.
        /// </summary>
        int itemType = 0;     //0：スタック、1:ユニット

        void Start()
        {
            // The hover highlight fades to zero alpha over one second and back, looping forever.
            // It is only visible between OnEnter and OnExit.
            onMouseImage.GetComponent<Image>().DOFade(0, 1).SetLoops(-1, LoopType.Yoyo);
        }
        public void Initialize() {}
        public void Initialize(BattleResultControl rc, ResultTreasureDatas dp, Sprite sp)
        {
            onMouseImage.SetActive(false);
            resultCtrl = rc;
            // CreateItemData reads drop.id, so drop must be filled before the category switch.
            drop.Set(dp);
            // Stack is the default; only the equipment categories below change it to 1.
            itemType = 0;

            // The seven listed category strings route to unit data. Any other category, including
            // 魔石, is built as a stackable item.
            switch (dp.category)
            {
                //装備品の場合
                case "武器":
				case "装飾":
				case "刻印":
				case "頭部":
				case "胴部":
				case "腕部":
				case "脚部":
					CDebug.Logx(CDEnum.BTL, ">>>>>>>>>>>> 装備データの作成");
					CreateUnitData(dp);
                    // The chained assignment sets itemType to 1 and gives the same value to the
                    // ButtonExpander index.
                    button.gameObject.GetComponent<ButtonExpander>().buttonIndex = itemType = 1;
                    break;
                //素材データ
                default:
                    CDebug.Logx(CDEnum.BTL, ">>>>>>>>>>>> スタックデータの作成");
					CreateItemData(dp); 
					break;
            }

			CDebug.Logx(CDEnum.BTL, "ドロップコード表示");
			CDebug.Logx(CDEnum.BTL, "　ID：" + drop.id);
			CDebug.Logx(CDEnum.BTL, "　ファイル：" + drop.fn);
			CDebug.Logx(CDEnum.BTL, "　名称：" + drop.name);
			CDebug.Logx(CDEnum.BTL, "　個数：" + drop.count);
			CDebug.Logx(CDEnum.BTL, "　ランク：" + drop.rank);
			CDebug.Logx(CDEnum.BTL, "　カテゴリ：" + drop.category);


			// #:アイテムアイコン
			icon.sprite = sp;

            // #:アイテム名称
            if (!unique.IsNull()) unique.text = drop.name;
                
			// #:ユニットレア度ランク
			if (drop.rank > -1) rank.sprite = rankImage[drop.rank];
			else rank.enabled = false;

			// #:アイテム所持数
			if (!item.IsNull() && item.datas.limit <= item.number) count.text = "LIMIT";                                           // アイテム所持数：最大数
			else if (drop.count > 1) count.text = "x" + drop.count.ToString();  // アイテム所持数：ドロップ品
			else count.enabled = false;                                                                                             // アイテム所持数：表示無し（０を含む）

			// #:ユニット所持数
			if (!unit.IsNull())
			{
				// The format +#;-#; gives "+2" for 2, "-2" for -2 and empty text for 0. For
				// equipment this overrides the stack count text, and the count is shown only for a
				// positive prefix.
				count.text = unit.prefix.ToString("+#;-#;");		// ユニット増加修正：ドロップ
                count.enabled = unit.prefix > 0;					// ユニット増加修正：禁術以外表示
            }
            // The cell is left flattened to zero height at the end of initialization.
            this.gameObject.transform.localScale = new Vector3(1, 0, 1);
			CDebug.Logx(CDEnum.BTL, "ドロップアイテム表示終了");
        }

        /// <summary>
        /// Returns the stack item's name or the unit's unique name, chosen by itemType. Each call
        /// also appends the name in parentheses to the GameObject's name, so repeated calls keep
        /// lengthening it.
        /// </summary>
        public string GetItemName()
        {
            string name = (itemType == 0) ? item.name : unit.unique;
            this.gameObject.name += string.Format("({0})", name);
            return name;
        }

        public int GetEquipIndex()
        {
            return drop.index;
        }
		
        public void GetItemDatas()
        {
			// Only stack items are added here; equipment does nothing in this method. 魔石 goes to
			// mstoneData and every other category to itemDataF, both keyed by id with the dropped
			// count.
			if (itemType == 0)
			{
				CDebug.Logx(CDEnum.BTL, "スタック：インベントリに追加");
				CDebug.Logx(CDEnum.BTL, "　　ID：" + item.datas.id);
				CDebug.Logx(CDEnum.BTL, "　名称：" + item.name);
				CDebug.Logx(CDEnum.BTL, "　個数：" + item.number);
				CDebug.Logx(CDEnum.BTL, "　種別：" + drop.category);

				if (drop.category == "魔石")	UserDataSet.Save.mstoneData.GSEMStoneDataAddNumber(item.datas.id, item.number);
				else							FunctionDataSet.Instance.itemDataF.AddNumber(item.datas.id, item.number);
			}
        }
        
        public void OnClick(ButtonEventData b)
        {
            CDebug.Logx(CDEnum.BTL, "アイテムクリック");
        }

        public void OnEnter(ButtonEventData b)
        {
            // Each hover first hides the matching tooltip before loading new data. The stack
            // tooltip runs as a coroutine whose handle is kept so OnExit can stop it.
            if (itemType == 0)
            {
                stackitemTooltipprefab.HideTooltip(); 

				CDebug.Logx(CDEnum.BTL, "スタック：インマウス");
                stackitemTooltipprefab.GetItemData(item);
                coroutine = StartCoroutine(stackitemTooltipprefab.ViewTooltip());
            }
            else
            {
                equipTooltipprefab.HideTooltip();

				CDebug.Logx(CDEnum.BTL, "装備：インマウス");
                equipTooltipprefab.GetUnitData(unit);
                equipTooltipprefab.ViewTooltip();
            }
            onMouseImage.SetActive(true);
        }
        public void OnExit(ButtonEventData b)
        {
            if (itemType == 0)
            {
                // Stops a still-running stack tooltip coroutine so it cannot finish showing after
                // the pointer has left.
                if (!coroutine.IsNull()) StopCoroutine(coroutine);
                stackitemTooltipprefab.HideTooltip();
				CDebug.Logx(CDEnum.BTL, "スタック：アウトマウス:" + item.name);
            }
            else
            {
                equipTooltipprefab.HideTooltip();
				CDebug.Logx(CDEnum.BTL, "装備：アウトマウス:" + unit.unique);
			}
            onMouseImage.SetActive(false);

        }
        public void OnBeginDrag(ButtonEventData b)
        {
            // Starting a drag first hides any tooltip and the highlight. The tooltip flag stays
            // off until OnEndDrag turns it back on.
            OnExit(b);
            ui.isTooltip = false;
            // Stores this GameObject in ExpanderData; OnEndDrag reads it back to log the dragged
            // item's name.
            this.GetComponent<ExpanderData>().Set(this.gameObject);
			CDebug.Logx(CDEnum.BTL, "アイテムドラッグ開始");
		}
        public void OnDrag(ButtonEventData b)
        {
            // Re-evaluated on every drag move: the trash box colour is true while any raycast hit
            // under the pointer carries a DropReciever.
            resultCtrl.ChangeTrashBoxColor(CheckDropArea(b.eventData));
        }
        public void OnEndDrag(ButtonEventData b)
        {
            GameObject go = this.GetComponent<ExpanderData>().Get() as GameObject;
            if (itemType == 0) CDebug.Logx(CDEnum.BTL, "スタック：ドラッグ終了:" + go.GetComponent<ResultItemControl>().item.name);
            else CDebug.Logx(CDEnum.BTL, "装備：ドラッグ終了:" + go.GetComponent<ResultItemControl>().unit.unique);

            ui.isTooltip = true;
            // Tooltips are restored and the trash box colour is reset wherever the drag ended.
            resultCtrl.ChangeTrashBoxColor(false);
        }
        bool CheckDropArea(PointerEventData e)
        {
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(e, results);

            // Takes the first hit, in raycast order, that has a DropReciever; only whether one
            // exists is returned.
            var dropReciever = results
                .Select(x => x.gameObject.GetComponent<DropReciever>())
                .FirstOrDefault(x => x != null);

            return dropReciever != null;
        }
        public void SwitchDrugEnable(bool sw)
        {
            this.GetComponent<DrugExpander>().enableDrag = sw;
        }
        void CreateUnitData(ResultTreasureDatas dp)
        {
            // The unit comes from the saved equipDrop list at the drop's index, so that index must
            // be valid there. When EffectData.GetDorpFlame returns true, the second frame sprite
            // is used.
            unit = UserDataSet.Save.unitData.equipDrop[dp.index];
            if (EffectData.GetDorpFlame(unit)) flame.sprite = flameImages[1];

        }
        void CreateItemData(ResultTreasureDatas dp)
        {
            // A new ItemData is built from the saved entry for drop.id. Its number is then
            // overwritten with the dropped count, not the amount already held.
            item = new DataSet.ItemData(UserDataSet.Save.itemData.GetItem(drop.id));
            item.number = drop.count;
            // 魔石 stacks use the second background sprite and no frame.
            if (dp.category == "魔石")
            {
                back.sprite = baseImages[1];
                flame.enabled = false;
            }
            // Stack items cannot be dragged.
            SwitchDrugEnable(false);
        }
    }
}
