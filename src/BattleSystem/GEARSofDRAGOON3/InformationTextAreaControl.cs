/*
 * Drives the battle information panel, which shows either the current commander's face and name or
 * the details of one active skill. ResetSkillInformation blanks the skill text fields to
 * DataSetDef.NULL and hides the attribute icons and parameter objects. Every public setter calls
 * it first, so nothing from an earlier skill is left on screen. SetSkillInformation then fills the
 * name, power, recast, cost, range and scope icons, attribute icons and the two icon images, and
 * sends the flavor text to the scrolling InformationScroll.
 */
using System.Collections.Generic;
using CoreSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
  public class InformationTextAreaControl : MonoBehaviour
  {
    [SerializeField]
    private BattleControl ctrl;
    [SerializeField]
    private InformationScroll info;
    [SerializeField]
    private TextMeshProUGUI skillName;
    [SerializeField]
    private Image skillIcon;
    [SerializeField]
    private TextMeshProUGUI skillPower;
    [SerializeField]
    private TextMeshProUGUI skillRecast;
    [SerializeField]
    private TextMeshProUGUI skillCost;
    [SerializeField]
    private Image skillRange;
    [SerializeField]
    private Image skillScope;
    [SerializeField]
    private Image iconBase;
    [SerializeField]
    private TextMeshProUGUI skillText;
    [SerializeField]
    private Image currentMemberFace;
    [SerializeField]
    private Sprite currentMemberFaceDefault;
    [SerializeField]
    private TextMeshProUGUI CurrentMemberName;
    [SerializeField]
    private Image backCover;
    [SerializeField]
    private List<Image> attributeIcon;
    [SerializeField]
    private List<GameObject> parameters;
    [SerializeField]
    private List<Sprite> attributeIcons;
    [SerializeField]
    private List<Sprite> categoryIcons;
    [SerializeField]
    private List<Sprite> rangeIcons;
    [SerializeField]
    private List<Sprite> scopeIcons;

    /// <summary>
    /// Returns the same list instance as the serialized attributeIcons field, so other code indexes
    /// the same attribute sprite table used below.
    /// </summary>
    public List<Sprite> attributes => this.attributeIcons;

    public void SetDefaultInformation()
    {
      this.ResetSkillInformation();
      // Takes the division of battle party 0 at index ctrl.currentCommander, and that division's
      // first unit supplies both the cut-in face and the displayed name; the index must be within
      // the division list.
      DataSet.DivisionData division = this.ctrl.calc.battleParty[0].division[this.ctrl.currentCommander];
      this.currentMemberFace.sprite = CoreSystem.AssetLoad.Load<Sprite>("battlecutin/bc_" + division.units[0].unitDatas.image);
      this.CurrentMemberName.text = division.units[0].unique;
      this.currentMemberFace.enabled = true;
      this.CurrentMemberName.enabled = true;
      this.backCover.enabled = true;
    }

    public void HideCurrentMemberFace()
    {
      this.ResetSkillInformation();
      this.currentMemberFace.sprite = this.currentMemberFaceDefault;
    }

    public void SetSkillInformation(
      DataSet.ActiveSkillData data,
      Sprite icon,
      Sprite flame,
      string text)
    {
      this.ResetSkillInformation();
      this.skillName.text = data.datas.name.Replace('_', ' ');
      // The count suffix is empty for a single hit and "x{count}" otherwise, e.g. count 3 gives
      // "x3".
      string str = data.datas.count == 1 ? "" : string.Format("x{0}", (object) data.datas.count);
      // Negative power is drawn cyan as its magnitude, e.g. -250 with count 2 shows "250x2"; zero
      // and positive values go to the red branch. Both branches cap the number at "9999" before
      // the suffix.
      if (data.power < 0)
      {
        this.skillPower.color = Color.cyan;
        this.skillPower.text = data.power < -9999 ? "9999" + str : string.Format("{0}{1}", (object) -data.power, (object) str);
      }
      else
      {
        this.skillPower.color = Color.red;
        this.skillPower.text = data.power > 9999 ? "9999" + str : string.Format("{0}{1}", (object) data.power, (object) str);
      }
      this.skillRecast.text = data.recast > 99 ? "99" : data.RECASTBASE.ToString();
      // MP cost is capped at three digits, so any value above 999 shows "999".
      this.skillCost.text = data.mp > 999 ? "999" : data.mp.ToString();
      this.skillText.text = text;
      // Range and scope values are used directly as sprite indices, so they must lie within
      // rangeIcons and scopeIcons.
      this.skillRange.sprite = this.rangeIcons[data.datas.range];
      this.skillScope.sprite = this.scopeIcons[data.datas.scope];
      // Loops over the UI slots, so the skill's attributeIcon array needs at least as many
      // entries; a value of -1 or lower hides that slot, and any other value indexes
      // attributeIcons.
      for (int index = 0; index < this.attributeIcon.Count; ++index)
      {
        if (data.datas.attributeIcon[index] > -1)
        {
          this.attributeIcon[index].sprite = this.attributeIcons[data.datas.attributeIcon[index]];
          this.attributeIcon[index].enabled = true;
        }
        else
          this.attributeIcon[index].enabled = false;
      }
      // Reactivates the parameter objects that ResetSkillInformation deactivated.
      foreach (GameObject parameter in this.parameters)
        parameter.SetActive(true);
      // With no icon sprite the whole icon object is deactivated; otherwise it is activated and
      // re-enabled, undoing the reset's skillIcon.enabled = false.
      if (icon.IsNull())
      {
        this.skillIcon.gameObject.SetActive(false);
      }
      else
      {
        this.skillIcon.gameObject.SetActive(true);
        this.skillIcon.sprite = icon;
        this.skillIcon.enabled = true;
      }
      if (flame.IsNull())
      {
        this.iconBase.gameObject.SetActive(false);
      }
      else
      {
        this.iconBase.gameObject.SetActive(true);
        this.iconBase.sprite = flame;
        this.iconBase.enabled = true;
      }
      this.info.Init(data.datas.flavor);
    }

    /// <summary>
    /// Clears only the skill fields: the member face, member name, range and scope sprites and
    /// iconBase keep their current values.
    /// </summary>
    public void ResetSkillInformation()
    {
      this.skillIcon.enabled = false;
      this.skillName.text = DataSetDef.NULL;
      this.skillPower.text = DataSetDef.NULL;
      this.skillRecast.text = DataSetDef.NULL;
      this.skillCost.text = DataSetDef.NULL;
      this.skillText.text = DataSetDef.NULL;
      foreach (Image image in this.attributeIcon)
        image.enabled = false;
      foreach (GameObject parameter in this.parameters)
        parameter.SetActive(false);
    }

    /// <summary>
    /// Writes the division's unique name into the skill name field.
    /// </summary>
    public void FlatView(DataSet.DivisionData dd) => this.skillName.text = dd.unique;

    private void Start()
    {
      this.ResetSkillInformation();
      // The member name is blanked only here, at startup; later resets leave it alone.
      this.CurrentMemberName.text = DataSetDef.NULL;
    }

    private void Update()
    {
    }
  }
}
