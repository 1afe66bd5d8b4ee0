/*
 * Draws one skill slot from a StatusSkillData: name, required skill points, a state badge, header
 * and icon sprites, a check mark and a background tint. It also stores the skill in its
 * ExpanderData so the attached expanders can carry it. SetData handles three inputs: a skill with
 * an id draws the slot, while a skill with an empty id and a null skill both hide the panel and
 * differ only in background colour. OnLevelUp and OnSwitch forward button events to serialized
 * events. SkillListBlockInfoHandler and UsedSkillListHandler fill their slots through this class.
 */
using UnityEngine;
using CoreSystem;	//LocalizedTextComponentData
using CoreSystem.Expander;
using UnityEngine.UI;
using TMPro;

using UnitScene;
using FunctionSets;
using UnityEngine.Events;

namespace ItemListInfo {
    public class SkillListBlockHandler : CoreMonoBehaviour
    {
        public ExpanderData expanderData
        {
            get { return _expanderData; }
        }


        /// <summary>
        /// Index into _color used for the background instead of the skill's iconType; -1 means no
        /// override.
        /// </summary>
        [SerializeField] private int _nback = -1;
        [SerializeField] private IListBlock _parent;
        [SerializeField, SetComponent("panel")] private GameObject _panel;
        [SerializeField] private Image _icon;
        [SerializeField,SetComponent("panel/frame/header")] private Image _header;
        [SerializeField,SetComponent("panel/name")] private TextMeshProUGUI _name;

        [SerializeField] private ValueControl _level;
        [SerializeField, SetComponent("panel/Check")] private GameObject _check;
        [SerializeField, SetComponent("panel/frame/used")] private Image _used;
        /// <summary>
        /// Badge sprites by state: 0 obtainable only, 1 level above zero, 2 level above zero and
        /// used.
        /// </summary>
        [SerializeField] private Sprite[] _useds;
        [SerializeField, SetComponent("this")] private ExpanderData _expanderData;

        public ButtonExpander buttonExpander;
        public ButtonExpander switchExpander;
        [SetComponent("this")] public DrugExpander drugExpander;

        [SerializeField] private Image _back;
        /// <summary>
        /// Background tints are indexed by iconType or _nback. The header uses entry 3 for active
        /// iconType 2 skills, so at least four entries are needed then.
        /// </summary>
        [SerializeField] private Color[] _color;
        [SerializeField] private bool _reqlevel;


        // Start is called before the first frame update
        void Start()
        {
            
        }
        
        // Update is called once per frame
        void Update()
        {

        }

        public void SetData( StatusSkillData sd ) {

            if ( sd != null) {
                if ( sd.id != "" ) {
                    _expanderData.Set( sd );

                    if (_name != null) {
                        _name.text = sd.name;

                        // A level of zero greys the name.
                        if ( sd.level > 0 ) {
                                _name.color = Color.white;
                        } else {
                            _name.color = Color.gray;
                        }
                        
                    }

                    if (_level != null) {
                        _level.value1 = sd.requestskillpoint;
                        // The badge is updated only when _level is bound; with level 0 and not
                        // obtainable, no case matches and the badge hides.
                        if (_used != null) {
                            bool f = false;
                            // The cases are checked in order, so a used skill with level 0 falls
                            // through to the obtainable test.
                            if ( sd.used && sd.level>0) {
                                _used.sprite = _useds[2];
                                f = true;
                            }

                            else if (sd.level > 0) {
                                _used.sprite = _useds[1];
                                f = true;
                            }

                            else if (sd.obtainable) {
                                _used.sprite = _useds[0];
                                f = true;
                            }
                            _used.gameObject.SetActive(f);
                        }
                    }

                    {
                        // Both sprites come from the common icon bundle, keyed by the skill's
                        // header and icon names; _header and _icon must be bound at this point.
                        var item = new AssetBundleNames($"commonresource@icon_status_64:" + sd.header);
                        _header.sprite = AssetLoad.Load<Sprite>(item);
                    }
                    {
                        var item = new AssetBundleNames($"commonresource@icon_status_64:" + sd.icon);
                        _icon.sprite = AssetLoad.Load<Sprite>(item);
                    }

                    // Only iconType 2 tints the header; other types keep whatever colour was last
                    // set.
                    if ( sd.iconType == 2) {
                        if ( sd.active) {
                            _header.color = _color[3];
                        }
                        else {
                            _header.color = Color.white;
                        }
                    }

                    if (_icon != null) {
                        if ( sd.obtainable ) {
                            _icon.color = Color.white;
                        }
                        else {
                            _icon.color = Color.gray;
                        }
                        
                    }
                    if (_check != null) {
                        // The check mark shows only for iconType 1.
                        _check.SetActive(sd.iconType == 1);
                    }
                    _panel.SetActive(true);
                    if ( _back != null) {
                        // For example, _nback 2 always uses _color[2]; with -1, an iconType 1
                        // skill uses _color[1].
                        if (_nback > -1 ) {
                            _back.color = _color[_nback];
                        }
                        else {
                            _back.color = _color[sd.iconType];
                        }
                    }

                }
                else {
                    // An empty id clears the stored skill so the expanders carry nothing, and
                    // darkens the background to half-transparent black.
                    _expanderData.Set(null);
                    _panel.SetActive(false);
                    if (_back != null) {
                        _back.color = new Color( 0,0,0, 0.5f);
                    }
                    if (_used != null) {
                        _used.gameObject.SetActive(false);
                    }

                }
            }
            else {
                _expanderData.Set(null);
                _panel.SetActive(false);
                if (_back != null) {
                    // A null skill keeps the override tint if one is set, otherwise it makes the
                    // background fully transparent.
                    if (_nback > -1) {
                        _back.color = _color[_nback];
                    } else {
                        _back.color = Color.clear;
                    }
                }
                if (_used != null) {
                    _used.gameObject.SetActive(false);
                }

            }
        }

        [SerializeField] private ExpanderButtonEvent _OnLevelUp;
        [SerializeField] private ExpanderButtonEvent _OnSwitch;

        /// <summary>
        /// Logs, then passes the button event on to whatever listeners are wired to _OnLevelUp.
        /// </summary>
        public void OnLevelUp( ButtonEventData e)
        {
            Debug.Log("OnLevelUp");
            _OnLevelUp.Invoke(e);
        }

        public void OnSwitch(ButtonEventData e)
        {
            Debug.Log("OnSwitch");
            _OnSwitch.Invoke(e);
        }

    }
}
