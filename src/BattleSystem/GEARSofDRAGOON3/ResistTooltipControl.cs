/*
 * Shows a tooltip for one status-ailment resistance. A button index picks the name from
 * DataSetDef.STR_RESIST, the icon and the description text. The box is then measured and moved to
 * the mouse point. Hovering a button reaches ViewTooltip through OnEnter, and leaving reaches
 * HideTooltip through OnExit. Nothing appears while ui.isTooltip is false. The index must be valid
 * for the name table, the icons list and the twelve descriptions alike.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;

namespace BattleSystem.GEARSofDRAGOON3
{
    /// <summary>
    /// 【バトル】耐性値ツールチップクラス
    /// </summary>
    public class ResistTooltipControl : TooltipControl
    {        
        [SerializeField]
        List<Sprite> icons;
        [SerializeField]
        Image icon;
        [SerializeField]
        TextMeshProUGUI round;
        [SerializeField]
        TextMeshProUGUI eName;
        [SerializeField]
        Button close;
        
        DivisionData dd;

        /// <summary>
        /// Entry n describes resistance n, in the same order as icons and STR_RESIST. The twelve
        /// entries make 11 the highest usable index.
        /// </summary>
        List<string> comm = new List<string> {
            "<color=#e3d7a3>【暗闇・幻惑・睡眠】</color>の状態異常に対する耐性値",
            "<color=#e3d7a3>【毒気】</color>の状態異常に対する耐性値",
            "<color=#e3d7a3>【裂傷】</color>の状態異常に対する耐性値",
            "<color=#e3d7a3>【燃焼】</color>の状態異常に対する耐性値",
            "<color=#e3d7a3>【麻痺】</color>の状態異常に対する耐性値",
            "<color=#e3d7a3>【凍結・スロウ・遅滞】</color>の状態異常に対する耐性値",
            "<color=#e3d7a3>【沈黙】</color>の状態異常に対する耐性値",
            "<color=#e3d7a3>【混乱・狂乱・魅了】</color>の状態異常に対する耐性値",
            "<color=#e3d7a3>【停止・気絶】</color>の状態異常に対する耐性値",
            "<color=#e3d7a3>【即死】</color>の状態異常に対する耐性値",
            "<color=#e3d7a3>【呪縛・異常固着】</color>の状態異常に対する耐性値",
            "<color=#e3d7a3>【ステータス弱体系】</color>の状態異常に対する耐性値"
        };

        public void InitResistEffect(int n)
        {
            eName.text      = DataSetDef.STR_RESIST[n];		// ステータス名称

	        // The round text is blanked because a resistance tooltip has no order of application
	        // to show.
	        round.text      = DataSetDef.NULL;				// 戦闘中の掛かり順
            icon.sprite     = icons[n];                     // ステータス変動アイコン
	        variableTextBox.text   = comm[n];              // ステータスの説明文
        }

		/// <summary>
		/// 【バトル】ステータスの説明文 表示：アイテムクリック
		/// </summary>
		public void ViewTooltip(int n)
        {
            if (!ui.isTooltip)
            {
                return;
            }
            
            isShow = true;
            
            // The description box is switched off while its content is replaced. It is switched
            // back on before GetWindowBoxSize measures the window.
            variableTextBox.enabled = false;
            InitResistEffect(n);
            variableTextBox.enabled = true;
            
            //--------------------------------------------------
            GetWindowBoxSize();
			
            //--------------------------------------------------
			base.SetWindowPostion(GetMousePoint());
        }

        /// <summary>
		/// 【バトル】アイコンの説明を隠す：アウトマウス
		/// </summary>
        public void HideTooltip()
        {
            // Hiding clears isShow and returns the box to its default position rather than
            // deactivating it.
            isShow = false;
            SetDefaultPosition();
        }

        /// <summary>
		/// アイテムクリック
		/// </summary>
		public void OnClick(ButtonEventData b) { }
        
        public void OnEnter(ButtonEventData b)
        {
            // The hovered button's buttonIndex selects which resistance is described.
            ViewTooltip(b.buttonIndex);
        }

        public void OnExit(ButtonEventData b)
        {
            HideTooltip();
        }
    }

}
