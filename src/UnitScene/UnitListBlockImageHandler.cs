/*
 * Draws the icon, job mark and rank mark of one unit list cell from a StatusData. The icon sprite
 * is loaded once and cached on the StatusData itself, so every later draw of that same object
 * reuses it. When _zeroGray is set, units whose crest.now is zero are tinted gray.
 */
using CoreSystem;
using CoreSystem.Expander;
using ItemListInfo;
using FunctionSets;
using UnityEngine;
using UnityEngine.UI;

namespace UnitScene
{
    /// <summary>
    /// ユニットリストブロック画像ハンドラー
    /// </summary>
    public class UnitListBlockImageHandler : CoreMonoBehaviour
    {
        /// <summary>
        /// アイコン
        /// </summary>
        [SerializeField]
        [SetComponent("icon")]
        private Image _icon = null;

        /// <summary>
        /// 職業マーク
        /// </summary>
        [SerializeField]
        [SetComponent("job")]
        private Image _job = null;

        [SerializeField]
        [SetAsset("JobImageObjects")]
        private JobImageObject _jobImageObject = null;

        /// <summary>
        /// ランクマーク
        /// </summary>
        [SerializeField]
        [SetComponent("rank")]
        private Image _rank = null;

        /// <summary>
        /// ランクマーク取得
        /// </summary>
        [SerializeField]
        [SetAsset("RankImageObjects")]
        private RankImageObject _rankImageObject = null;

        /// <summary>
        /// 神の印取得
        /// </summary>
        [SerializeField]
        [SetAsset("DivineImageObjects")]
        private DivineImageObject _DivineImageObject = null;

        /// <summary>
        /// 配置数が0なら灰色
        /// </summary>
        [SerializeField]
        private bool _zeroGray = false;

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
        /// <param name="sd"></param>
        public void ViewData(StatusData sd)
        {
            // A null status leaves every image unchanged.
            if (sd != null)
            {
                if (_icon && !string.IsNullOrEmpty(sd.subimage))
                {
                    // The first draw loads "summons@" plus subimage and stores the sprite in
                    // sd.sprite. Later draws of the same object skip the load, even from other
                    // cells.
                    if(sd.sprite == null)
                    {
                        AssetBundleNames names = new AssetBundleNames("summons@" + sd.subimage);
                        sd.sprite = AssetLoad.Load<Sprite>(names);
                        _icon.sprite = sd.sprite;
                    }
                    else
                    {
                        _icon.sprite = sd.sprite;
                    }
                    // The color is reset to white before the gray check, so a reused cell does not
                    // keep the gray tint of an earlier unit.
                    _icon.color = Color.white;
                    if (_zeroGray && sd.crest.now == 0)
                    {
                        _icon.color = Color.gray;
                    }
                }
                if (_job != null)
                {
                    Debug.Log("sd.divine[0] = " + sd.divine[0].ToString());
                    Debug.Log("_DivineImageObject = " + _DivineImageObject);
                    // The job mark uses the divine sprite table at divine[0], so divine must be
                    // non-empty here and its first value must be a valid sprite index.
                    _job.sprite = _DivineImageObject.sprites[sd.divine[0]];
                }
                if(_rank != null)
                {
                    // rank is used directly as the index into the rank sprite table.
                    _rank.sprite = _rankImageObject.sprites[sd.rank];
                }
            }
        }
    }
}
