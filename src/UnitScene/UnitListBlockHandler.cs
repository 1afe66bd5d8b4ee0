/*
 * Draws one cell of the unit list and routes its clicks. SetData shows or hides the panel for one
 * StatusData, keeps that status in the ExpanderData so the bookmark handlers can read it back, and
 * passes it to the image handler and the skill icons. UnitListHandler calls SetUnitListHandler
 * just before SetData on every refresh, and the bookmark methods forward to that handler, so they
 * work only after that call. Selection is forwarded to the IListBlock parent when one is assigned.
 */
using CoreSystem.Expander;
using FunctionSets;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

namespace UnitScene
{
    /// <summary>
    /// Unitリストブロック
    /// </summary>
    public class UnitListBlockHandler : CoreMonoBehaviour
    {
        /// <summary>
        /// 親
        /// </summary>
        [SerializeField]
        private IListBlock _parent = null;

        /// <summary>
        /// パネル
        /// </summary>
        [SerializeField]
        [SetComponent("panel")]
        private GameObject _panel = null;

        /// <summary>
        /// ユニットリストブロックイメージ
        /// </summary>
        [SerializeField]
        [SetComponent("panel")]
        private UnitListBlockImageHandler _unitListBlockImage = null;

        /// <summary>
        /// スキルリスト
        /// </summary>
        [SerializeField]
        [SetComponent("panel/stat")]
        private ValueListControl _skillList = null;

        /// <summary>
        /// 配置数
        /// </summary>
        [SerializeField]
        private ValueControl _count = null;

        /// <summary>
        /// エキスパンダーデータ
        /// </summary>
        [SerializeField]
        [SetComponent("this")]
        private ExpanderData _expanderData = null;

        /// <summary>
        /// リストハンドラー
        /// </summary>
        private UnitListHandler _unitListHandler = null;

        /// <summary>
        /// お気に入り状態
        /// </summary>
        [SerializeField]
        private Image _favo = null;

        /// <summary>
        /// お気に入りスプライト
        /// </summary>
        [SerializeField]
        private Sprite[] _favos = null;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// データを登録する
        /// </summary>
        /// <param name="sd"></param>
        public void SetData(StatusData sd)
        {
            if (sd != null)
            {
                _panel.SetActive(true);
                _expanderData.Set(sd);
                if(_favo != null)
                {
                    // _favos holds two sprites: index 1 for a bookmarked unit and index 0
                    // otherwise.
                    _favo.sprite = sd.bookmark ? _favos[1] : _favos[0];
                }
                if(_count != null)
                {
                    // The count control shows crest.now for this unit.
                    _count.value1 = sd.crest.now;
                }
                if(_unitListBlockImage != null)
                {
                    _unitListBlockImage.ViewData(sd);
                }
                if(_skillList != null)
                {
                    // At most four skill icons are shown. With two skills, slots 0 and 1 get each
                    // skill's image and its first value, and slots 2 and 3 are hidden.
                    int n = 4;
                    for(int i = 0; i < n; i++)
                    {
                        bool b = i < sd.skilllist.Count;
                        _skillList[i].gameObject.SetActive(b);
                        if (b)
                        {
                            _skillList[i].targetImage.sprite = AssetLoad.Load<Sprite>(sd.skilllist[i].image);
                            _skillList[i].value1 = sd.skilllist[i].value[0];
                        }
                    }
                }

            }
            else
            {
                // With no data, the stored status is cleared and the panel hidden, so a later
                // bookmark call on this cell reads null.
                _expanderData.Set(null);
                _panel.SetActive(false);
            }
        }

        /// <summary>
        /// 選択
        /// </summary>
        /// <param name="e"></param>
        public void OnSelect(ButtonEventData e)
        {
            if (_parent != null)
            {
                _parent.OnSelect(e);
            }
        }

        /// <summary>
        /// ダブルクリック
        /// </summary>
        /// <param name="e"></param>
        public void OnDoubleClick(ButtonEventData e)
        {
        }

        /// <summary>
        /// リストを指定する
        /// </summary>
        /// <param name="n"></param>
        public void SetUnitListHandler(UnitListHandler n)
        {
            _unitListHandler = n;
        }

        /// <summary>
        /// ブックマーク設定
        /// </summary>
        /// <param name="b"></param>
        public void OnSetBookmarks(bool b)
        {
            // Sets the bookmark to the given value for the status stored by SetData, through the
            // list handler given by SetUnitListHandler.
            StatusData sd = _expanderData.Get<StatusData>();
            _unitListHandler.OnSetBookmark(b, sd);

        }

        /// <summary>
        /// ブックマークを切り替える
        /// </summary>
        /// <param name="e"></param>
        public void OnSetBookmarks(ButtonEventData e)
        {
            StatusData sd = _expanderData.Get<StatusData>();
            // Toggles the bookmark: a bookmarked unit is sent false and an unbookmarked one is
            // sent true.
            _unitListHandler.OnSetBookmark(!sd.bookmark, sd);
        }
    }
}
