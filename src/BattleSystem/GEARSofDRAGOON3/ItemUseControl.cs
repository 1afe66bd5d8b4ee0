/*
 * Builds the battle item-use window and walks the player through picking an item and then an ally
 * target. CreateUseItem instantiates one UseItemPrefabControl row per usable item from the save
 * data into prefabList and sets mode. ShowWindow and HideWindow slide backPanel in and out with
 * DOTween; isMove is true while a slide runs, and the row buttons are enabled only once the show
 * slide finishes. HideWindow's completion destroys every row and clears mode, so CreateUseItem
 * must run again before the next show. currentItem must hold a valid prefabList index for
 * ViewSelectAlly and OnAllyClick.
 */
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
  public class ItemUseControl : MonoBehaviour
  {
    [SerializeField]
    private BattleView view;
    [SerializeField]
    private BattleControl ctrl;
    [SerializeField]
    private BattleCalc calc;
    [SerializeField]
    private UiHandler ui;
    public InformationScroll info;
    [SerializeField]
    private GameObject itemPrefab;
    [SerializeField]
    private GameObject raycastPanel;
    [SerializeField]
    private GameObject backPanel;
    [SerializeField]
    private GameObject layoutPanel;
    [SerializeField]
    private ScrollRect scrollRect;
    public GameObject selectAlly;
    [SerializeField]
    private List<GameObject> allys;
    [SerializeField]
    private List<Image> allyFace;
    [SerializeField]
    private List<GameObject> onMouseImage;
    /// <summary>
    /// Holds the item rows created by CreateUseItem; Start replaces it with an empty list, and it
    /// is emptied again after each hide.
    /// </summary>
    public List<GameObject> prefabList;
    public bool mode;
    public int currentItem;
    public bool isMove;

    private void Start()
    {
      this.prefabList = new List<GameObject>();
      this.selectAlly.SetActive(false);
      foreach (GameObject gameObject in this.onMouseImage)
        gameObject.GetComponent<Image>().enabled = false;
    }

    public void CreateUseItem()
    {
      this.mode = true;
      // Gives each row a sequential index among the rows created, not its save-data index; e.g. if
      // only save entries 2 and 5 qualify, they become rows 0 and 1.
      int num = 0;
      CDebug.Logx(CDEnum.BTL, "アイテム数：" + UserDataSet.Save.itemData.Count.ToString());
      for (int index = 0; index < UserDataSet.Save.itemData.Count; ++index)
      {
        // Only items whose flags equal 4 are considered for the list.
        if (UserDataSet.Save.itemData[index].datas.flags == 4)
        {
          DataSet.ItemData itemData = UserDataSet.Save.itemData[index];
          CDebug.Logx(CDEnum.BTL, string.Format("[{0}] 所持数(仮：{1})：{2}", (object) UserDataSet.Save.itemData[index].name, (object) UserDataSet.Save.itemData[index].cost, (object) (itemData.number - itemData.cost)));
          // A row is created only when number minus cost is positive, and that same difference is
          // the count passed to the row.
          if (itemData.number - itemData.cost > 0)
          {
            // The full-width comma '、' in the item comment is replaced by ',' before the text is
            // handed to the row.
            itemData.datas.comment = itemData.datas.comment.Replace('、', ',');
            GameObject gameObject = Object.Instantiate<GameObject>(this.itemPrefab, this.layoutPanel.transform);
            UseItemPrefabControl component = gameObject.GetComponent<UseItemPrefabControl>();
            component.SetInitialize(this.ctrl, num++);
            CDebug.Logx(CDEnum.BTL, "アイテムデータ：" + itemData.datas.name);
            component.SetData(CoreSystem.AssetLoad.Load<Sprite>("itemresource@" + itemData.datas.image), itemData.number - itemData.cost, itemData.datas.name, itemData.datas.comment, itemData);
            gameObject.SetActive(true);
            this.prefabList.Add(gameObject);
          }
        }
      }
      // With 12 or more rows vertical scrolling is left as it is; with fewer it is turned off.
      // Nothing here turns it back on.
      if (this.prefabList.Count >= 12)
        return;
      this.scrollRect.vertical = false;
    }

    public void ShowWindow()
    {
      CDebug.Logx(CDEnum.BTL, "ウィンドウ移動開始");
      // Moves the raycast panel back to the origin, because hide completion parks it at x = 1000,
      // and then activates it.
      this.raycastPanel.GetComponent<RectTransform>().anchoredPosition = (Vector2) Vector3.zero;
      this.raycastPanel.SetActive(true);
      // Slides the back panel to x = 0 over xWait + 0.2 seconds, e.g. xWait 0.5 gives 0.7 s.
      // Status and card buttons are disabled when the slide starts and re-enabled when it
      // completes.
      DOTweenModuleUI.DOAnchorPosX(this.backPanel.GetComponent<RectTransform>(), 0.0f, 1f * this.view.xWait + 0.2f).SetEase<TweenerCore<Vector2, Vector2, VectorOptions>>(Ease.OutQuint).OnStart<TweenerCore<Vector2, Vector2, VectorOptions>>((TweenCallback) (() => this.OnShowStart())).OnComplete<TweenerCore<Vector2, Vector2, VectorOptions>>((TweenCallback) (() => this.OnShowComplete()));
    }

    private void OnShowStart()
    {
      this.isMove = true;
      CDebug.Logx(CDEnum.BTL, "表示＋開始");
      this.ui.SwitchStatusButton(false);
      this.ui.SwitchCardButton(false);
    }

    private void OnShowComplete()
    {
      CDebug.Logx(CDEnum.BTL, "移動コンプリート");
      this.ui.SwitchStatusButton(true);
      this.ui.SwitchCardButton(true);
      CDebug.Logx(CDEnum.BTL, "prefabList数：" + this.prefabList.Count.ToString());
      // Item buttons become clickable only after the slide ends, so no row can be picked while the
      // panel is moving.
      foreach (GameObject prefab in this.prefabList)
        prefab.GetComponent<UseItemPrefabControl>().SwitchButton(true);
      this.info.Init("使用するアイテムを選択して下さい。");
      this.isMove = false;
      this.ui.rightClickPermit = true;
      CDebug.Logx(CDEnum.BTL, "表示ー終了");
    }

    public void HideWindow()
    {
      // Slides the panel off to x = -1000 over xWait seconds, 0.2 s quicker than the show slide.
      DOTweenModuleUI.DOAnchorPosX(this.backPanel.GetComponent<RectTransform>(), -1000f, 1f * this.view.xWait).SetEase<TweenerCore<Vector2, Vector2, VectorOptions>>(Ease.OutQuint).OnStart<TweenerCore<Vector2, Vector2, VectorOptions>>((TweenCallback) (() => this.OnHideStart())).OnComplete<TweenerCore<Vector2, Vector2, VectorOptions>>((TweenCallback) (() => this.OnHideComplete()));
    }

    private void OnHideStart()
    {
      CDebug.Logx(CDEnum.BTL, "消去ー開始");
      this.isMove = true;
      // Row buttons are disabled as soon as the hide starts, so no selection can happen during the
      // slide.
      foreach (GameObject prefab in this.prefabList)
        prefab.GetComponent<UseItemPrefabControl>().SwitchButton(false);
    }

    private void OnHideComplete()
    {
      // Destroys every row and empties the list, resets mode, parks and deactivates the raycast
      // panel, and restores the common, status and right-click controls.
      foreach (GameObject prefab in this.prefabList)
        Object.Destroy((Object) prefab);
      this.prefabList.Clear();
      this.mode = false;
      this.raycastPanel.GetComponent<RectTransform>().anchoredPosition = (Vector2) new Vector3(1000f, 0.0f, 0.0f);
      this.raycastPanel.SetActive(false);
      this.isMove = false;
      this.ui.SwitchEnableCommonButtons(true);
      this.ui.SwitchStatusButton(true);
      this.ui.rightClickPermit = true;
      CDebug.Logx(CDEnum.BTL, "消去ー終了");
    }

    /// <summary>
    /// Enables or disables the button on every current row.
    /// </summary>
    public void SwitchUseItemButton(bool sw)
    {
      for (int index = 0; index < this.prefabList.Count; ++index)
        this.prefabList[index].GetComponent<UseItemPrefabControl>().SwitchButton(sw);
    }

    public void OnAllyClick(ButtonEventData b)
    {
      SoundManager5.Instance.PlaySystem("", "effectaudio/SE0850_systemse_06");
      // Forwards the clicked ally slot to the row at currentItem, which handles the actual use.
      this.prefabList[this.currentItem].GetComponent<UseItemPrefabControl>().SubmitSelsectAlly(b.buttonIndex);
    }

    public void OnAllyEnter(ButtonEventData b)
    {
      this.onMouseImage[b.buttonIndex].GetComponent<Image>().enabled = true;
      // Starts an endless linear yoyo fade toward alpha 0.33 over 1 s; it keeps running until
      // OnAllyExit kills it.
      this.onMouseImage[b.buttonIndex].GetComponent<Image>().DOFade(0.33f, 1f).SetEase<TweenerCore<Color, Color, ColorOptions>>(Ease.Linear).SetLoops<TweenerCore<Color, Color, ColorOptions>>(-1, LoopType.Yoyo);
    }

    public void OnAllyExit(ButtonEventData b)
    {
      Image component = this.onMouseImage[b.buttonIndex].GetComponent<Image>();
      // Kills the looping fade first, then forces alpha to 0 so the next hover fades in from
      // transparent.
      component.DOKill();
      component.color = new Color(component.color.r, component.color.g, component.color.b, 0.0f);
      component.enabled = false;
    }

    public void ViewSelectAlly()
    {
      this.info.Init(" 対象メンバーを選択してください。");
      CDebug.Logx(CDEnum.BTL, "＋＋味方選択＋＋");
      // Always checks exactly five slots, so the division list, allys and allyFace need at least
      // five entries each.
      for (int index = 0; index < 5; ++index)
      {
        DataSet.DivisionData division = this.calc.battleParty[0].division[index];
        CDebug.Logx(CDEnum.BTL, "  .division[" + index.ToString() + "] = " + (!division.IsNull()).ToString());
        if (division.IsNull())
        {
          CDebug.Logx(CDEnum.BTL, string.Format("[{0}]味方不在", (object) index));
          this.allys[index].SetActive(false);
        }
        else
        {
          this.allys[index].SetActive(true);
          // The current row's skill data and dead-target flag decide below whether a fallen ally
          // can be chosen.
          DataSet.SkillData skillData = this.prefabList[this.currentItem].GetComponent<UseItemPrefabControl>().GetSkillData();
          bool itemDeathTarget = this.prefabList[this.currentItem].GetComponent<UseItemPrefabControl>().GetDeathTargetSkill();
          string name = this.prefabList[this.currentItem].GetComponent<UseItemPrefabControl>().DATA.datas.name;
          CDebug.Logx(CDEnum.BTL, string.Format("{0} は死亡中？ {1}", (object) division.unique, (object) division.DEATH));
          CDebug.Logx(CDEnum.BTL, string.Format("{0} は死亡ターゲット可能？ {1}", (object) name, (object) itemDeathTarget));
          // A dead ally is hidden only when the item has skill data and that skill cannot target
          // the dead; when skill data is null, dead allies stay selectable.
          if (!skillData.IsNull() && division.DEATH && !itemDeathTarget)
          {
            CDebug.Logx(CDEnum.BTL, string.Format("[{0}]死亡中につき、ターゲット不可", (object) index));
            this.allys[index].SetActive(false);
          }
          else
          {
            this.allys[index].SetActive(true);
            this.allyFace[index].sprite = CoreSystem.AssetLoad.Load<Sprite>(string.Format("faces@bf_{0}:E00", (object) division.units[0].unitDatas.image));
          }
        }
      }
      // Places the ally picker at the current row's allysPosition anchor before showing it.
      this.selectAlly.transform.position = this.prefabList[this.currentItem].GetComponent<UseItemPrefabControl>().allysPosition.position;
      CDebug.Logx(CDEnum.BTL, string.Format("自軍選択ウインドウ位置[{0}]：{1}", (object) this.currentItem, (object) this.selectAlly.transform.position));
      this.selectAlly.SetActive(true);
    }
  }
}
