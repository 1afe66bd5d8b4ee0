/*
 * Controls one member slot on the member-change screen: its face, its selection marker and its
 * hover highlight. SetMembers fills the slot from a division, or blanks it when the division is
 * missing. Clicks run a two-step swap through state shared on MemberChangeControl (selected,
 * selectedNumber, memberList). The first click records the slot. A second click on a different
 * slot swaps the two ids in memberList and rebuilds the boxes, while a second click on the same
 * slot cancels. ApplyCheck runs after either outcome.
 */
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.SoundManager;
using CoreSystem.Expander;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
  public class MemberBoxControl : MonoBehaviour
  {
    [SerializeField]
    private MemberChangeControl mcCtrl;
    [SerializeField]
    private Image face;
    [SerializeField]
    private GameObject selected;
    [SerializeField]
    private Button button;
    [SerializeField]
    private Image onMouseImage;
    [SerializeField]
    private int number;
    [SerializeField]
    private string id;

    public Button BUTTON => this.button;

    public int NUMBER => this.number;

    public string ID => this.id;

    /// <summary>
    /// Stores n as this slot's number, and takes the id from the division's first unit, or sets it
    /// to DataSetDef.NULL when the slot is empty.
    /// </summary>
    public void SetMembers(DataSet.DivisionData dd, int n)
    {
      this.number = n;
      if (!dd.IsNull())
      {
        this.SetFace(CoreSystem.AssetLoad.Load<Sprite>(string.Format("faces@bf_{0}:E00", (object) dd.units[0].unitDatas.image)));
        this.id = dd.units[0].unitDatas.id;
      }
      else
      {
        this.HideFace();
        this.id = DataSetDef.NULL;
      }
    }

    public void SetSelected(bool b) => this.selected.SetActive(b);

    /// <summary>
    /// Selection state lives on mcCtrl, so a click on one box completes a selection started on
    /// another; b.buttonIndex, not the number field, is the list index used.
    /// </summary>
    public void OnClick(ButtonEventData b)
    {
      if (this.mcCtrl.selected)
      {
        this.mcCtrl.selected = false;
        if (this.mcCtrl.selectedNumber != b.buttonIndex)
        {
          CDebug.Logx(CDEnum.BTL, "メンバーリストの入替え処理");
          SoundManager5.Instance.PlaySystem("", "effectaudio/SE0850_systemse_06");
          List<string> memberList = this.mcCtrl.memberList;
          // Swaps the two entries, e.g. selectedNumber 1 followed by a click on slot 3 exchanges
          // memberList[1] and memberList[3].
          string str1 = memberList[b.buttonIndex];
          string str2 = memberList[this.mcCtrl.selectedNumber];
          memberList[this.mcCtrl.selectedNumber] = str1;
          memberList[b.buttonIndex] = str2;
          // Rebuilds every box from the reordered list, then clears the pending selection to -1.
          this.mcCtrl.CreateMemberBox();
          this.mcCtrl.selectedNumber = -1;
        }
        else
        {
          CDebug.Logx(CDEnum.BTL, "キャンセル処理");
          SoundManager5.Instance.PlaySystem("", "effectaudio/SE0898_general_07");
          this.mcCtrl.selectedNumber = -1;
        }
        this.mcCtrl.ApplyCheck();
      }
      else
      {
        this.mcCtrl.selected = true;
        this.mcCtrl.selectedNumber = b.buttonIndex;
        SoundManager5.Instance.PlaySystem("", "effectaudio/SE0850_systemse_06");
      }
      // This box's marker follows mcCtrl.selected: it is shown after a first click and hidden
      // after the second.
      this.SetSelected(this.mcCtrl.selected);
    }

    public void OnEnter(ButtonEventData b)
    {
      this.onMouseImage.enabled = true;
      CDebug.Logx(CDEnum.BTL, this.gameObject.name + ".OnEnter(" + b.buttonIndex.ToString() + ")");
      SoundManager5.Instance.PlaySystem("", "effectaudio/TMA1_click9h");
      // Pulses the highlight in an endless yoyo fade toward alpha 0.33, which runs until OnExit
      // kills it.
      this.onMouseImage.DOFade(0.33f, 1f).SetEase<TweenerCore<Color, Color, ColorOptions>>(Ease.Linear).SetLoops<TweenerCore<Color, Color, ColorOptions>>(-1, LoopType.Yoyo);
    }

    public void OnExit(ButtonEventData b)
    {
      CDebug.Logx(CDEnum.BTL, this.gameObject.name + ".OnExit(" + b.buttonIndex.ToString() + ")");
      this.OnExit();
    }

    /// <summary>
    /// Stops the pulse, zeroes the alpha and hides the highlight; the parameterless overload lets
    /// other code clear a box's hover directly.
    /// </summary>
    public void OnExit()
    {
      this.onMouseImage.DOKill();
      this.onMouseImage.color = new Color(this.onMouseImage.color.r, this.onMouseImage.color.g, this.onMouseImage.color.b, 0.0f);
      this.onMouseImage.enabled = false;
    }

    private void SetFace(Sprite f)
    {
      this.face.sprite = f;
      this.face.color = new Color(1f, 1f, 1f, 1f);
    }

    private void HideFace()
    {
      this.face.sprite = (Sprite) null;
      // An empty slot keeps its Image component but is made fully transparent; SetFace restores
      // full opacity.
      this.face.color = new Color(1f, 1f, 1f, 0.0f);
    }

    private void Start() => this.onMouseImage.enabled = false;

    private void Update()
    {
    }
  }
}
