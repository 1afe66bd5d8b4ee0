/*
 * Fills a skill detail panel from the StatusSkillData on the data stack: name, level, comment,
 * required open level and skill points, header and icon sprites, and three requirement slots drawn
 * by SkillListBlockHandler. ViewClear resets the same widgets, and the show and hide hooks do
 * nothing.
 */
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

using TMPro;
using FunctionSets;
using static ItemListInfo.ItemListBlockHandler;
using CoreSystem.Expander;

namespace ItemListInfo {
    public class SkillListBlockInfoHandler : InfoHandlerBase
    {
        /// <summary>
        /// Three requirement slots, each drawn from the matching entry of the skill's requestobj.
        /// </summary>
        [SerializeField, SetComponent("panel/req{0}", 3)] private SkillListBlockHandler[] _blockReqList;
        [SerializeField] private Image _icon;
        [SerializeField] private Image _header;
        [SerializeField] private TextMeshProUGUI _name;
        [SerializeField] private ValueControl _level;
        [SerializeField] private TextMeshProUGUI _comment;
        [SerializeField] private ValueControl _reqlevel;
        [SerializeField] private ValueControl _reqpoint;

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
        public override void ViewData()
        {
            StatusSkillData sd = GetData<StatusSkillData>();

            // A null skill leaves the panel unchanged. _name and _comment must be bound because
            // they are written without checks.
            if (sd != null) {
                _name.text = sd.name;

                if ( _level != null ) {
                    _level.value1 = sd.level;
                    // The level widget shows only above zero: level 0 hides it, while level 3
                    // shows 3.
                    _level.gameObject.SetActive( sd.level > 0 );
                }

                _comment.text = sd.comment;

                if (_reqlevel != null) {
                    _reqlevel.value1 = sd.openlevel;
                    _reqlevel.gameObject.SetActive( true );
                }
                if ( _reqpoint != null ) {
                    _reqpoint.value1 = sd.requestskillpoint;
                }

                if ( _header != null ) {
                    _header.gameObject.SetActive(true);
                    var item1 = new AssetBundleNames($"commonresource@icon_status_64:" + sd.header);
                    _header.sprite = AssetLoad.Load<Sprite>(item1);
                }

                if ( _icon != null) {
                    _icon.gameObject.SetActive(true);
                    var item2 = new AssetBundleNames($"commonresource@icon_status_64:" + sd.icon);
                    _icon.sprite = AssetLoad.Load<Sprite>(item2);
                }

                // requestobj needs at least three entries; a null or empty-id entry makes its slot
                // hide its panel.
                for ( int i = 0; i < 3; i++ ) {
                    if (_blockReqList[i] != null) {
                        _blockReqList[i].SetData(sd.requestobj[i]);
                    }
                }
            }

        }

        public override void ViewClear()
        {
            _name.text = "";
            _comment.text = "";

            if (_level != null) {
                _level.value1 = 0;
                _level.gameObject.SetActive(false);
            }

            if (_reqlevel != null) {
                _reqlevel.gameObject.SetActive(false);
            }
            if (_reqpoint != null) {
                _reqpoint.value1 = 0;
            }


            for (int i = 0; i < 3; i++) {
                // The array itself is null-checked here, so clearing works even when no
                // requirement slots are bound.
                if (_blockReqList != null && _blockReqList[i] != null) {
                    _blockReqList[i].SetData(null);
                }
            }

            // Header and icon are hidden rather than given an empty sprite, and ViewData shows
            // them again.
            if (_header != null) {
                _header.gameObject.SetActive(false);
            }
            if (_icon != null) {
                _icon.gameObject.SetActive(false);
            }
        }
        public override void OnShowEvent()
        {
            
        }

        public override void OnHideEvent()
        {
        }


    }
}
