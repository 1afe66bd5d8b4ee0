/*
 * Fills the item detail panel from the ItemsData held on the InfoHandlerBase data stack. The panel
 * covers a picture block, name, rank icon, owned count, six stat rows, passive and active skill
 * lists, comment text and an edit handler. ViewData draws the current item and ViewClear blanks or
 * hides each part. Every widget except the _para arrays is null-checked, so a panel may leave
 * those out. OnSetBaseItem pushes a StatusData's equipment onto the stack, refreshes and shows the
 * panel, and OnSetBaseItemClear hides it again.
 */
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using FunctionSets;
using UnitScene;
using CoreSystem.Expander;

namespace ItemListInfo {
    public class ItemInfoHandler : InfoHandlerBase
	{
        [SerializeField, SetComponent("panel")] protected GameObject _panel;

        [SerializeField, SetComponent("panel/name")] protected ValueControl _name;
        [SerializeField, SetComponent("panel/rank")] protected Image _rank;
        /// <summary>
        /// Eight rows are bound, but ViewData fills only rows 0–5 (hp, mp, pow, def, tec, mnd); the
        /// _para2 entries are the Value0 children of the same rows and take each stat's next value.
        /// </summary>
        [SerializeField, SetComponent("panel/status/para{0}",8)] protected ValueControl[] _para;
        [SerializeField, SetComponent("panel/status/para{0}/Value0", 8)] protected ValueControl[] _para2;
        [SerializeField, SetComponent("panel/equip")] protected ItemImageBlockHandler _equip;
        [SerializeField, SetComponent("panel/count")] protected ValueControl _count;
        [SerializeField, SetComponent("panel/statusskill")] protected SkillListHandler _skill;
        [SerializeField, SetComponent("panel/skillList")] protected SkillListHandler _skillList;

        [SerializeField, SetComponent("panel/comment")] protected ValueControl _comment;
        /// <summary>
        /// Bound from the same panel/equip object as _equip, so that one child carries both the
        /// image block and the edit handler.
        /// </summary>
        [SerializeField, SetComponent("panel/equip")] protected ItemEditHandler _itemEdit;

        [SerializeField, SetAsset("PaysImageObjects")] protected PaysImageObject _paysImage;
        [SerializeField, SetAsset("RankImageObjects")] protected RankImageObject _rankImage;
        [SerializeField, SetAsset("JobImageObjects")] protected JobImageObject _jobImage;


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
            ItemsData im = GetData<ItemsData>();

            // A null item leaves the panel as it was; clearing happens only through ViewClear.
            if (im!=null) {

                if (_equip != null ) {
                    _equip.ViewData(im);
                }
                if ( _name != null ) _name.text = im.name;

                if (_rank != null) {
                    _rank.gameObject.SetActive(true);
                    // im.rank indexes the rank sprite table directly, so it must lie within
                    // _rankImage.sprites.
                    _rank.sprite = _rankImage.sprites[im.rank];
                }

                if (_count != null) {
                    // A flags value of 0 shows free and equipped counts: number 5 with equips 2
                    // gives 3 and 2. Any other flags value shows count against limit.
                    if( im.flags == 0 ) {
                        _count.SetActive(true);
                        _count.label = TextResource.Get("scene_unit", "所持装備");
                        _count.value1 = im.number - im.equips;
                        _count.value2 = im.equips;
                    }
                    else {
                        _count.SetActive(true);
                        _count.label = TextResource.Get("scene_item", "所持数");
                        _count.value1 = im.count;
                        _count.value2 = im.limit;
                    }
                }

                // The _para and _para2 arrays themselves are not null-checked, and each needs at
                // least six entries.
                if ( _para[0] != null ) { 
                    _para[0].SetActive(true);
                    _para[0].value1 = im.hp.now;
                    _para[0].value2 = im.hp.add;
                    if ( _para2[0] != null ) {
                        _para2[0].value1 = im.hp.next;
                    }
                } 
                
                if ( _para[1] != null ) {
                    _para[1].SetActive(true);
                    _para[1].value1 = im.mp.now;
                    _para[1].value2 = im.mp.add;
                    if (_para2[1] != null) {
                        _para2[1].value1 = im.mp.next;
                    }
                }

                if ( _para[2] != null ) {
                    _para[2].SetActive(true);
                    _para[2].value1 = im.pow.now;
                    _para[2].value2 = im.pow.add;
                    if (_para2[2] != null) {
                        _para2[2].value1 = im.pow.next;
                    }
                }

                if ( _para[3] != null ) {
                    _para[3].SetActive(true);
                    _para[3].value1 = im.def.now;
                    _para[3].value2 = im.def.add;
                    if (_para2[3] != null) {
                        _para2[3].value1 = im.def.next;
                    }
                }

                if ( _para[4] != null ) {
                    _para[4].SetActive(true);
                    _para[4].value1 = im.tec.now;
                    _para[4].value2 = im.tec.add;
                    if (_para2[4] != null) {
                        _para2[4].value1 = im.tec.next;
                    }
                }

                if ( _para[5] != null ) {
                    _para[5].SetActive(true);
                    _para[5].value1 = im.mnd.now;
                    _para[5].value2 = im.mnd.add;
                    if (_para2[5] != null) {
                        _para2[5].value1 = im.mnd.next;
                    }
                }

                if ( _skill != null ) {
                    // Passive skills feed the status-skill list and active skills feed the skill
                    // list.
                    _skill.ViewData(im.passiveSkills);
                   }
                if (_skillList != null) {
                    _skillList.ViewData(im.activeSkills);
                }

                if (_comment != null ) _comment.text = im.comment;

                if ( _itemEdit != null ) _itemEdit.ViewData(im);

            }
        }

		public override void ViewClear()
		{
            if (_equip!=null) {
                _equip.ViewData(null);
            }
            if (_name != null) _name.text = "";
            if (_rank != null) _rank.gameObject.SetActive(false);

            if ( _count != null ) {
                _count.SetActive(false);
            }

            // Every bound row is hidden, including rows 6 and 7, which ViewData never fills;
            // _para2 values are left as they were.
            for (int i = 0; i < _para.Length; i++) {
                if (_para[i] != null) {
                    _para[i].SetActive(false);
                }
            }

            if ( _skill != null ) _skill.ViewData(null);
            if (_skillList != null) _skillList.ViewData(null);
            if (_comment != null) _comment.text = "";
            if (_itemEdit != null) _itemEdit.ViewClear();
        }

        /// <summary>
        /// Hiding the panel clears only the edit handler and leaves the other widgets for
        /// ViewClear.
        /// </summary>
        public override void OnHideEvent()
        {
            if (_itemEdit != null)
                _itemEdit.ViewClear();
        }

        public void OnSetBaseItem(object da)
        {
            // The cast throws if da is not a StatusData, and a null da fails when equip is read.
            var dat = (StatusData)da;
            // The equipment is pushed before UpdateData and OnShow so that both work from the new
            // stack entry.
            SetDataStack(dat.equip);
            UpdateData();
            OnShow(true);
        }
        public void OnSetBaseItemClear()
        {
            OnHide(true);
        }
    }
}
