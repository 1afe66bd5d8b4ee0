/*
 * Fills a character detail panel from the StatusData held by the InfoHandlerBase. ViewData writes
 * these parts into the serialized controls: the name, portrait, level, experience, each stat,
 * proficiency, seven material counts, equipment, skills, unit list and comment. ViewClear hides or
 * blanks these controls again. GetShiftIndex steps the shown character forward or backward through
 * a StatusDataList, stores the chosen entry with SetDataStack and redraws through ViewData, so it
 * needs the base class to hold a current Stack. Most controls are null-checked, so a prefab may
 * leave them unassigned, while _mats and _comment are dereferenced directly and must be assigned.
 */
using System.Collections.Generic;
using CoreSystem.Expander;
using FunctionSets;
using CoreSystem;
using ItemListInfo;
using UnityEngine.UI;
using UnityEngine;

namespace UnitScene
{
    /// <summary>
    /// キャラ情報ハンドラー
    /// </summary> 
    public class CharaInfo2Handler : InfoHandlerBase
    {
        /// <summary>
        /// データがない場合のパネル
        /// </summary>
        [SerializeField]
        [SetComponent("panel")]
        private GameObject _panel = null;

        /// <summary>
        /// 名称
        /// </summary>
        [SerializeField]
        private ValueControl _name = null;

        /// <summary>
        /// キャラ画像
        /// </summary>
        [SerializeField]
        private Image _charaimage = null;

        /// <summary>
        /// レベル
        /// </summary>
        [SerializeField]
        private ValueControl _level = null;

        /// <summary>
        /// 経験値
        /// </summary>
        [SerializeField]
        private ValueControl _exp = null;

        /// <summary>
        /// HPレベル
        /// </summary>
        [SerializeField]
        private ValueControl _hp = null;

        /// <summary>
        /// MPレベル
        /// </summary>
        [SerializeField]
        private ValueControl _mp = null;

        /// <summary>
        /// 攻撃力レベル
        /// </summary>
        [SerializeField]
        private ValueControl _pow = null;

        /// <summary>
        /// 防御力レベル
        /// </summary>
        [SerializeField]
        private ValueControl _def = null;

        /// <summary>
        /// 魔力レベル
        /// </summary>
        [SerializeField]
        private ValueControl _spd = null;

        /// <summary>
        /// 技力レベル
        /// </summary>
        [SerializeField]
        private ValueControl _tec = null;

        /// <summary>
        /// マインドレベル
        /// </summary>
        [SerializeField]
        private ValueControl _mnd = null;

        /// <summary>
        /// シールドレベル
        /// </summary>
        [SerializeField]
        private ValueControl _she = null;

        // 追加

        /// <summary>
        /// 物理攻撃力
        /// </summary>
        [SerializeField]
        private ValueControl _physicalAtk;

        /// <summary>
        /// 命中率
        /// </summary>
        [SerializeField]
        private ValueControl _hitRate;

        /// <summary>
        /// 魔法攻撃力
        /// </summary>
        [SerializeField]
        private ValueControl _magicalAtk;

        /// <summary>
        /// 魔法命中補正値
        /// </summary>
        [SerializeField]
        private ValueControl _accuracy;

        /// <summary>
        /// 物理防御力
        /// </summary>
        [SerializeField]
        private ValueControl[] _physicalDef;

        /// <summary>
        /// 魔法防御力
        /// </summary>
        [SerializeField]
        private ValueControl[] _magicalDef;

        /// <summary>
        /// クリティカル率
        /// </summary>
        [SerializeField]
        private ValueControl _critical;

        /// <summary>
        /// 行動速度
        /// </summary>
        [SerializeField]
        private ValueControl _actionSpeed;

        // 追加
        /// <summary>
        /// 適性レベル
        /// </summary>
        [SerializeField]
        [SetComponent("panel/status/profi")]
        private ValueControl _profi = null;

        /// <summary>
        /// 素材配列
        /// </summary>
        [SerializeField]
        [SetComponent("panel/mate")]
        private ValueListControl _mats;

        /// <summary>
        /// スキル一覧
        /// </summary>
        [SerializeField]
        [SetComponent("panel/skillList")]
        private SkillListHandler _skillList = null;

        /// <summary>
        /// 説明文
        /// </summary>
        [SerializeField]
        [SetComponent("panel/comment")]
        private ValueControl _comment = null;

        /// <summary>
        /// 装備
        /// </summary>
        [SerializeField]
        [SetComponent("panel/equip")]
        private ItemImageBlockHandler _equip = null;

        /// <summary>
        /// 呼崇石適正表示
        /// </summary>
        [SerializeField]
        [SetComponent("panel/unit")]
        private CharaUnitHandler _unitList = null;


        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// データを表示する
        /// </summary>
        public override void ViewData()
        {
            // GetData is asked for a StatusData. When it yields null, the method returns without
            // touching any control, so the values already on screen stay until ViewClear is
            // called.
            StatusData status = GetData<StatusData>();
            if (status != null)
            {
                // An empty name counts as an empty slot, so the whole panel is cleared through
                // ViewClear instead of drawing partial data.
                if (!string.IsNullOrEmpty(status.name))
                {
                    if (_name != null)
                    {
                        _name.text = status.name;
                    }
                    if (_charaimage != null)
                    {
                        // The portrait is loaded and shown only when an image name exists. With no
                        // name, the image keeps its previous sprite and active state. Here the
                        // name goes to AssetBundleNames as it is, with no bundle prefix added.
                        if (!StringExtensions.IsEmpty(status.image))
                        {
                            _charaimage.gameObject.SetActive(true);
                            AssetBundleNames names = new AssetBundleNames(status.image);
                            _charaimage.sprite = AssetLoad.Load<Sprite>(names);
                        }
                    }
                    if (_level != null)
                    {
                        _level.SetActive(true);
                        _level.value1 = status.level.now;
                    }
                    if (_exp != null)
                    {
                        _exp.SetActive(true);
                        // Experience uses three fields: value1 is the amount to the next level,
                        // max1 is the cap and value2 is the current amount. For example, next 120,
                        // max 500 and now 380 give value1=120, max1=500 and value2=380.
                        _exp.value1 = status.exp.next;
                        _exp.max1 = status.exp.max;
                        _exp.value2 = status.exp.now;
                    }
                    if (_hp != null)
                    {
                        _hp.SetActive(true);
                        // HP and MP each show the current value in value1 against the maximum in
                        // max1.
                        _hp.value1 = status.hp.now;
                        _hp.max1 = status.hp.max;
                    }
                    if (_mp != null)
                    {
                        _mp.SetActive(true);
                        _mp.value1 = status.mp.now;
                        _mp.max1 = status.mp.max;
                    }
                    // The six stat rows (pow, def, spd, tec, mnd, she) each put the now value in
                    // value1 and the add value in value2, e.g. now 40 and add 5 give value1=40 and
                    // value2=5.
                    if (_pow != null)
                    {
                        _pow.SetActive(true);
                        _pow.value1 = status.pow.now;
                        _pow.value2 = status.pow.add;
                    }
                    if (_def != null)
                    {
                        _def.SetActive(true);
                        _def.value1 = status.def.now;
                        _def.value2 = status.def.add;
                    }
                    if (_spd != null)
                    {
                        _spd.SetActive(true);
                        _spd.value1 = status.spd.now;
                        _spd.value2 = status.spd.add;
                    }
                    if (_tec != null)
                    {
                        _tec.SetActive(true);
                        _tec.value1 = status.tec.now;
                        _tec.value2 = status.tec.add;
                    }
                    if (_mnd != null)
                    {
                        _mnd.SetActive(true);
                        _mnd.value1 = status.mnd.now;
                        _mnd.value2 = status.mnd.add;
                    }
                    if (_she != null)
                    {
                        _she.SetActive(true);
                        _she.value1 = status.she.now;
                        _she.value2 = status.she.add;
                    }
                    if (_profi != null)
                    {
                        _profi.SetActive(true);
                        _profi.value1 = status.proficiency;
                    }
                    // Exactly seven material slots are filled from attribute[0] to attribute[6],
                    // so both _mats and attribute need at least seven entries. A zero count is
                    // drawn gray and any other count white; e.g. attribute {3, 0, ...} gives slot
                    // 0 white showing 3 and slot 1 gray showing 0.
                    for (int i = 0; i < 7; i++)
                    {
                        _mats[i].SetActive(true);
                        _mats[i].value1 = status.attribute[i];
                        _mats[i].color = status.attribute[i] == 0 ? Color.gray : Color.white;
                    }
                    // Equipment, skills and the unit list are handed to their own handlers, each
                    // with the matching sub-list from the status.
                    if (_equip != null)
                    {
                        _equip.ViewData(status.equip);
                    }
                    if (_skillList != null)
                    {
                        _skillList.ViewData(status.skilllist);
                    }
                    if (_unitList != null)
                    {
                        _unitList.ViewData(status.unitlist);
                    }
                    // _comment is written without a null check, so the prefab must assign it.
                    _comment.text = status.comment;


                }
                else
                {
                    ViewClear();
                }
            }
        }

        /// <summary>
        /// データをクリアする
        /// </summary>
        public override void ViewClear()
        {
            // Blanks the name and hides each stat control it checks. The child handlers are passed
            // null in place of data.
            if (_name != null)
            {
                _name.text = "";
            }
            if (_charaimage != null)
            {
                _charaimage.gameObject.SetActive(false);
            }
            if (_level != null)
            {
                _level.SetActive(false);
            }
            if (_exp != null)
            {
                _exp.SetActive(false);
            }
            if (_hp != null)
            {
                _hp.SetActive(false);
            }
            if (_mp != null)
            {
                _mp.SetActive(false);
            }
            if (_pow != null)
            {
                _pow.SetActive(false);
            }
            if (_def != null)
            {
                _def.SetActive(false);
            }
            if (_tec != null)
            {
                _tec.SetActive(false);
            }
            if (_mnd != null)
            {
                _mnd.SetActive(false);
            }
            for (int i = 0; i < 6; i++)
            {
                _mats[i].SetActive(false);
            }
            if (_equip != null)
            {
                _equip.ViewData(null);
            }
            if (_skillList != null)
            {
                _skillList.ViewData(null);
            }
            if (_unitList != null)
            {
                _unitList.ViewData(null);
            }
            _comment.text = "";
        }


        /// <summary>
        /// データのシフト算出
        /// </summary>
        public void GetShiftIndex(FunctionSets.StatusJunction.StatusDataList lst, int n)
        {
            // Nothing happens until a current entry exists in Stack, because the step is taken
            // relative to it.
            if (Stack != null)
            {
                //自分の今の位置を調べる
                int index = -1;
                // Builds a compacted list that drops null entries and entries with an empty id. It
                // records where Stack sits in that compacted list, not in lst, and index stays -1
                // when no entry Equals Stack.
                var nlist = new List<StatusData>();
                for (int i = 0; i < lst.Count; i++)
                {
                    if (lst[i] != null && !string.IsNullOrEmpty(lst[i].id))
                    {
                        if (lst[i].Equals(Stack))
                        {
                            // nlist.Count is read before the Add, which is the position the
                            // matching entry is about to take.
                            index = nlist.Count;
                        }
                        nlist.Add(lst[i]);
                    }
                }

                //探して書き込む
                index = index + n;
                // Out-of-range results jump to the opposite end rather than wrapping by modulus.
                // With 5 entries, position 4 plus 1 becomes 0 and position 0 minus 1 becomes 4,
                // but position 3 plus 2 also becomes 0. When Stack was not found, a step of +1
                // starts from -1 and lands on entry 0.
                if (index < 0)
                {
                    index = nlist.Count - 1;
                }
                else if (index >= nlist.Count)
                {
                    index = 0;
                }
                // The chosen entry is stored first and the panel is redrawn after. The order
                // matters because ViewData takes no parameter and reads its data through GetData.
                SetDataStack(nlist[index]);
                ViewData();
            }
        }

    }
}
