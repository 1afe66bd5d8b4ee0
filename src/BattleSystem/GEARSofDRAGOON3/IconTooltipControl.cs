/*
 * Shows a short text tooltip for one of a division's info icons. GetDivisionData must store the
 * division first. ViewTooltip then builds the text from the division's first unit, sizes the
 * window and places it at the mouse. HideTooltip moves the window back to its default position and
 * shows dummy again.
 */
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3 {
  /// <summary>
  /// 戦闘：アイコンツールチップ制御
  /// </summary>
  public class IconTooltipControl : TooltipControl {
    #region serialize
    #endregion

    #region field
    [SerializeField]
    private GameObject dummy = default;
    private DataSet.DivisionData dd = default;
    private SkillConfig.SkillBase skilldata = default;
    #endregion

    /// <summary>
    /// ツールチップ表示
    /// </summary>
    /// <param name="no">アイコン番号</param>
    public void ViewTooltip(int no) {
      if (this.ui.isTooltip == false) {
        return;
      }
      dummy.SetActive(false);
      this.variableTextBox.text = GetIconText(no);
      this.GetWindowBoxSize();
      this.SetWindowPostion(this.GetMousePoint());
    }

    /// <summary>
    /// ツールチップ非表示
    /// </summary>
    public void HideTooltip() {
      this.SetDefaultPosition();
      dummy.SetActive(true);
    }

    /// <summary>
    /// 部隊情報格納
    /// </summary>
    /// <param name="div">部隊情報</param>
    public void GetDivisionData(DataSet.DivisionData div) {
      dd = div;
    }
    /// <summary>
    /// 0 gives the category, 1 the tribe, and 2 to 4 weakness entries 0 to 2, so weakness needs
    /// three entries. Any other number gives DataSetDef.NULL.
    /// </summary>
    private string GetIconText(int n) {
      switch (n) {
        case 0:
          return "種族：" + dd.units[0].unitDatas.category;
        case 1:
          return "種族：" + dd.units[0].unitDatas.tribe;
        case 2:
          return "弱点：" + dd.units[0].unitDatas.weakness[0];
        case 3:
          return "弱点：" + dd.units[0].unitDatas.weakness[1];
        case 4:
          return "弱点：" + dd.units[0].unitDatas.weakness[2];
        default:
          return DataSetDef.NULL;
      }
    }
  }
}
