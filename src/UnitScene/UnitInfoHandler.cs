/*
 * Fills a unit detail panel from the StatusData held by the InfoHandlerBase. ViewData draws the
 * favorite toggle, portrait, name, divine-based mark, rank mark, seven material counts, stats,
 * crest counts, skills and one character icon per available slot. ViewClear hides or blanks them
 * again. Mark sprites come from the DivineImageObject and RankImageObject asset tables, indexed by
 * values in the status. Portrait and character icons are loaded by asset bundle name with a fixed
 * prefix joined to the name from the status.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using CoreSystem.Expander;
using CoreSystem;
using FunctionSets;

namespace UnitScene
{
    /// <summary>
    /// ユニット情報の管理ハンドラー
    /// </summary>
    public class UnitInfoHandler : InfoHandlerBase
    {
        /// <summary>
        /// 名称
        /// </summary>
        [SerializeField]
        [SetComponent("panel/name")]
        private ValueControl _name = null;

        /// <summary>
        /// 素材配列
        /// </summary>
        [SerializeField]
        [SetComponent("panel/name/mate")]
        private ValueListControl _mats;

        /// <summary>
        /// ユニット画像
        /// </summary>
        [SerializeField]
        [SetComponent("panel/unit/back/Image")]
        private Image _unitimage = null;

        /// <summary>
        /// 職業マーク
        /// </summary>
        [SerializeField]
        [SetComponent("panel/name/icon0")]
        private Image _job = null;

        [SerializeField]
        [SetAsset("JobImageObjects")]
        private JobImageObject _JobImageObject = null;

        /// <summary>
        /// 神の印
        /// </summary>
        [SerializeField]
        [SetComponent("panel/name/div{0}", 2)]
        private Image[] _divs = null;

        /// <summary>
        /// 神の印取得
        /// </summary>
        [SerializeField]
        [SetAsset("DivineImageObjects")]
        private DivineImageObject _DivineImageObject = null;

        /// <summary>
        /// ランクマーク
        /// </summary>
        [SerializeField]
        [SetComponent("panel/status/rank")]
        private Image _rank = null;

        /// <summary>
        /// ランクマーク取得
        /// </summary>
        [SerializeField]
        [SetAsset("RankImageObjects")]
        private RankImageObject _RankImageObject = null;

        /// <summary>
        /// HP
        /// </summary>
        [SerializeField]
        [SetComponent("panel/status/hp")]
        private ValueControl _hp = null;

        /// <summary>
        /// MP
        /// </summary>
        [SerializeField]
        [SetComponent("panel/status/mp")]
        private ValueControl _mp = null;

        /// <summary>
        /// 攻撃力
        /// </summary>
        [SerializeField]
        [SetComponent("panel/status/pow")]
        private ValueControl _pow = null;

        /// <summary>
        /// 防御力
        /// </summary>
        [SerializeField]
        [SetComponent("panel/status/def")]
        private ValueControl _def = null;

        /// <summary>
        /// 技量
        /// </summary>
        [SerializeField]
        [SetComponent("panel/status/tec")]
        private ValueControl _tec = null;

        /// <summary>
        /// 魔力
        /// </summary>
        [SerializeField]
        [SetComponent("panel/status/mnd")]
        private ValueControl _mnd = null;

        /// <summary>
        /// 説明文
        /// </summary>
        [SerializeField]
        [SetComponent("panel/comment")]
        private ValueControl _comment = null;

        /// <summary>
        /// 呼崇石
        /// </summary>
        [SerializeField]
        [SetComponent("panel/status/crest")]
        private ValueControl _crest = null;

        /// <summary>
        /// スキル一覧
        /// </summary>
        [SerializeField]
        [SetComponent("panel/skillList")]
        private SkillListHandler _skillList = null;

        /// <summary>
        /// お気に入り
        /// </summary>
        [SerializeField]
        [SetComponent("panel/favo")]
        private ValueToggleIconControl _favo= null;

        /// <summary>
        /// 呼崇石適正表示
        /// </summary>
        [SerializeField]
        [SetComponent("panel/charas/Block{0}", 20)]
        private Image[] _charas = null;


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
            // When GetData yields no StatusData, the method returns and the previous display stays
            // in place.
            StatusData status = GetData<StatusData>();
            if (status != null)
            {
                Debug.Log("ViewData=" + status.name);

                // _favo and _mats are used without a null check, so both must be assigned.
                _favo.enable = status.bookmark;

                // The portrait is replaced only when an image name exists. The bundle name is the
                // image name prefixed with "summons@", e.g. image "u01" loads "summons@u01".
                if (!StringExtensions.IsEmpty(status.image))
                {
                    _unitimage.gameObject.SetActive(true); 
                    AssetBundleNames names = new AssetBundleNames("summons@" + status.image);
                    _unitimage.sprite = AssetLoad.Load<Sprite>(names);
                }
                if (_name != null)
                {
                    _name.text = status.name;
                }
                if(_job != null)
                {
                    // The job mark is shown only when the divine list has an entry whose first
                    // value is not negative. Its sprite comes from the divine sprite table at that
                    // value, so divine [2] shows sprite 2, while [] or [-1] hides the mark.
                    bool b = status.divine.Count > 0 && status.divine[0] > -1;
                    _job.gameObject.SetActive(b);
                    if (b)
                    {
                        _job.sprite = _DivineImageObject.sprites[status.divine[0]];
                    }

                }
                // Both divine mark slots are hidden on every draw, whatever the status holds.
                for (int i = 0; i < 2; i++)
                {
                    if (_divs[i] != null)
                    {
                        _divs[i].gameObject.SetActive(false);
                    }
                }

                if (_rank != null)
                {
                    _rank.gameObject.SetActive(true); 
                    // rank is cast to int and used directly as the sprite index, so the rank table
                    // needs an entry for every rank value that can occur.
                    _rank.sprite = _RankImageObject.sprites[(int)status.rank];
                }
                // Seven material slots show attribute[0] to attribute[6], with zero counts drawn
                // gray and all others white.
                for(int i = 0; i < 7; i++)
                {
                    _mats[i].SetActive(true);
                    _mats[i].value1 = status.attribute[i];
                    _mats[i].color = status.attribute[i] == 0 ? Color.gray : Color.white;
                }


                // Each stat row shows only its current value in value1. The crest row below also
                // puts max in value2, e.g. now 3 and max 5 give value1=3 and value2=5.
                if (_hp != null)
                {
                    _hp.SetActive(true);
                    _hp.value1 = status.hp.now;
                }
                if (_mp != null)
                {
                    _mp.SetActive(true); 
                    _mp.value1 = status.mp.now;
                }
                if (_pow != null)
                {
                    _pow.SetActive(true);
                    _pow.value1 = status.pow.now;
                }
                if (_def != null)
                {
                    _def.SetActive(true);
                    _def.value1 = status.def.now;
                }
                if (_tec != null)
                {
                    _tec.SetActive(true);
                    _tec.value1 = status.tec.now;
                }
                if (_mnd != null)
                {
                    _mnd.SetActive(true);
                    _mnd.value1 = status.mnd.now;
                }
                if (_crest != null)
                {
                    _crest.SetActive(true);
                    _crest.value1 = status.crest.now;
                    _crest.value2 = status.crest.max;
                }
                if (_skillList != null)
                {
                    _skillList.ViewData(status.skilllist);
                }
                // A character slot is shown only when the status has an entry at that index,
                // loaded from "commonresource@" plus the entry. With 3 entries and 20 slots, slots
                // 0-2 show icons and slots 3-19 are hidden. Entries beyond the slot count are not
                // drawn.
                for(int i = 0; i < _charas.Length; i++)
                {
                    if(_charas[i] != null)
                    {
                        bool b = i < status.setcharas.Count;
                        _charas[i].gameObject.SetActive(b);
                        if (b)
                        {
                            AssetBundleNames names = new AssetBundleNames("commonresource@" + status.setcharas[i]);
                            _charas[i].sprite = AssetLoad.Load<Sprite>(names);
                        }
                    }
                }
                if (_comment != null)
                {
                    _comment.text = status.comment;
                }

            }
        }

        /// <summary>
        /// データをクリアする
        /// </summary>
        public override void ViewClear()
        {
            // Hides or blanks the controls that ViewData fills. The favorite toggle is not touched
            // and keeps its last state.
            if (_unitimage != null)
            {
                _unitimage.gameObject.SetActive(false);
            }
            if(_name != null)
            {
                _name.text = "";
            }
            if(_job != null)
            {
                _job.gameObject.SetActive(false);
            }
            if(_rank != null)
            {
                _rank.gameObject.SetActive(false);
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
            if (_crest != null)
            {
                _crest.SetActive(false);
            }
            if (_skillList != null)
            {
                _skillList.ViewData(null);
            }
            // All seven material slots are hidden.
            for(int i = 0; i < 7; i++)
            {
                _mats[i].SetActive(false);
            }
            for(int i = 0; i < _charas.Length; i++)
            {
                if(_charas[i] != null)
                {
                    _charas[i].gameObject.SetActive(false);
                }
            }
            if(_comment != null)
            {
                _comment.text = "";
            }
        }
    }
}
