/*
 * Shows a tooltip for the seven attribute resistances. A hover passes the button's index, which
 * picks the name from DataSetDef.STR_ATTRIBUTE, an icon and a coloured description line. The box
 * is then sized to that text and placed at the mouse.
 */
using DataSet;
using BattleSystem;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


namespace BattleSystem.GEARSofDRAGOON3
{
    public class AttributeTooltipControl : TooltipControl
    {
		[SerializeField] List<Sprite> icons;
		[SerializeField] Image icon;
		[SerializeField] TextMeshProUGUI round;
		[SerializeField] TextMeshProUGUI eName;
		[SerializeField] Button close;
		/// <summary>
		/// The attribute index n selects from this list and from icons, so n must lie from 0 to 6.
		/// </summary>
		List<string> comm = new List<string>{
			"<color=#f8f4e6>【斬突】属性</color>へのダメージ耐性",
			"<color=#d1bada>【衝打】属性</color>へのダメージ耐性",
			"<color=#a3d6cc>【竜撃】属性</color>へのダメージ耐性",
			"<color=#ea553a>【火熱】属性</color>へのダメージ耐性",
			"<color=#fff462>【雷光】属性</color>へのダメージ耐性",
			"<color=#b2cbe4>【水冷】属性</color>へのダメージ耐性",
			"<color=#abb1b5>【超常】属性</color>へのダメージ耐性",
		};
		DivisionData dd;

		public void InitAttributeEffect(int n)
		{
			eName.text = DataSetDef.STR_ATTRIBUTE[ n];
			round.text = DataSetDef.NULL;
			icon.sprite = icons[n];
			variableTextBox.text = comm[n];
		}

		public void ViewTooltip(int n)
		{
			// When ui.isTooltip is false, nothing changes and isShow keeps its old value.
			if (!ui.isTooltip)
			{
				return;
			}
			isShow = true;
			// The text is disabled while its contents change and re-enabled before
			// GetWindowBoxSize reads the size of the box.
			variableTextBox.enabled = false;
			InitAttributeEffect(n);
			variableTextBox.enabled = true;
			GetWindowBoxSize();
			SetWindowPostion(GetMousePoint());
		}
        public void HideTooltip()
        {
            isShow = false;
            SetDefaultPosition();
        }
		public void OnClick(CoreSystem.Expander.ButtonEventData b)
		{

		}

		public void OnEnter(CoreSystem.Expander.ButtonEventData b)
		{
			ViewTooltip(b.buttonIndex);
		}

		public void OnExit(CoreSystem.Expander.ButtonEventData b)
		{
			HideTooltip();
		}
	}
}
