/*
 * Fills and shows a tooltip for one stacked item. GetItemData must store the item first, since
 * InitStackitem reads it. ViewTooltip then activates the window and the dummy object, fills the
 * icon, rank, count and text a frame later, and after another frame sizes the box and moves it to
 * the mouse before hiding the dummy. HideTooltip returns the window to its default position and
 * reactivates the dummy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using CoreSystem;
using DataSet;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class StackitemTooltipControl : TooltipControl
    {
        [SerializeField]
        Image icon;
        [SerializeField]
        Image rank;
        [SerializeField]
        TextMeshProUGUI number;
        [SerializeField]
        TextMeshProUGUI unique;
        [SerializeField]
        Button close;
        ItemData item;
        [SerializeField]
        List<Sprite> rankIcons; // ランクアイコン
        [SerializeField]
        GameObject dummy;
        bool isInit;

        public void InitStackitem()
        {
            isInit = true;

            variableTextBox.text = "";

            unique.text = item.datas.name;
            // Counts above 99 show DataSetDef.NULL instead of a number, so 120 never appears as
            // x120.
            number.text = (item.number > 99) ? DataSetDef.NULL : "x" + item.number;
            // item.datas.rare must be a valid index into rankIcons.
            rank.sprite = rankIcons[item.datas.rare];

            string fn = item.datas.image;
            icon.sprite = CoreSystem.AssetLoad.Load<Sprite>("itemresource@" + fn);

            variableTextBox.text = item.datas.comment;
            // An empty comment on an item whose flags equal 3 falls back to the matching MStone
            // entry, with each full-width slash turned into a line break.
            if (variableTextBox.text.IsEmpty() && item.datas.flags == 3)
            {
                MStoneDataSet m = LDMStoneDataSet.Instance.Find(_ => _.id == item.datas.id);
                if (!m.IsNull())
                {
                    variableTextBox.text = m.comment.Replace("／", "\n");
                }
            }

            isInit = false;
        }

        public void GetItemData(ItemData data)
        {
            item = data;
            CDebug.Logx(CDEnum.BTL, "スタックアイテムデータ取得：" + item.name);
        }

        public IEnumerator ViewTooltip()
        {
            // Shows nothing when tooltips are switched off in ui.
            if (!ui.isTooltip) { yield break; }

            isShow = true;
            gameObject.SetActive(true);
            dummy.SetActive(true);
            yield return new WaitForEndOfFrame();
            // ボックスサイズ設定
            InitStackitem();
            yield return new WaitForEndOfFrame();
            GetWindowBoxSize();
            SetWindowPostion(GetMousePoint());
            CDebug.Logx(CDEnum.BTL, "スタックアイテムデータ取得：" + item.name);
            dummy.SetActive(false);
            yield return new WaitForEndOfFrame();
        }

        // ツールチップ非表示
        public void HideTooltip()
        {
            isShow = false;
            SetDefaultPosition();
            dummy.SetActive(true);
        }
    }
}
