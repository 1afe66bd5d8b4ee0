/*
 * Info panel for the order screen that takes its mission from the base class's GetData instead of
 * a parameter. ViewData fills the name, category icon, difficulty, thumbnail, rewards, comment and
 * nested panel, skipping widgets that are not assigned. ViewClear blanks or hides those same
 * widgets. OrderControl calls ViewClear when it opens and calls SetDataStack then ViewData to show
 * a saved quest. OrderListHandler asks for refreshes through UpdateData.
 */
using FunctionSets;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DataSet;
using Image = UnityEngine.UI.Image;

namespace OrderScene
{
    public class OrderInfoHandler : InfoHandlerBase
    {
        [SerializeField]
        [SetComponent("panel")]
        private GameObject _panel;
        [SerializeField]
        [SetComponent("panel/name")]
        private ValueControl _name;
        [SerializeField]
        [SetComponent("panel/name/difficulty")]
        private ValueControl _difficulty;
        [SerializeField]
        [SetComponent("panel/name/cate")]
        private Image _cate;
        [SerializeField]
        [SetComponent("panel/thumbnail/Image")]
        private Image _image;
        [SerializeField]
        [SetComponent("panel/Memo")]
        private TextMeshProUGUI _memo;
        /// <summary>
        /// Two reward displays, each matched by position to reward.resource.
        /// </summary>
        [SerializeField]
        [SetComponent("panel/Reward/reward{0}",2)]
        private ValueControl[] _reward;
        [SerializeField]
        [SetComponent("panel/comment/Text")]
        private TextMeshProUGUI _comment;
        [SerializeField]
        [SetComponent("panel/info")]
        private OrderInfoPanelHandler _infom;
        [SerializeField]
        [SetAsset("OrderImageObjects")]
        private OrderImageObject _cates;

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
            // A null result leaves the panel untouched, so ViewClear is the only way to empty it.
            MissionsData sd = GetData<MissionsData>();
            if(sd != null)
            {
                if(_name != null)
                {
                    _name.text = sd.name;
                }

                if (_cate != null)
                {
                    _cate.gameObject.SetActive(true);
                    _cate.sprite = _cates.sprites[sd.category];
                }

                if(_difficulty != null)
                {
                    _difficulty.value1 = sd.difficulty;
                    // Category, difficulty and thumbnail are activated here because ViewClear
                    // hides them.
                    _difficulty.gameObject.SetActive(true);
                }

                if (_image != null)
                {
                    // With an empty image name, a thumbnail hidden by ViewClear stays hidden.
                    if (!sd.image.IsEmpty())
                    {
                        _image.gameObject.SetActive(true);
                        AssetLoad.UpdateImage(_image, sd.image);
                    }
                }

                if (_reward != null)
                {
                    for(var i = 0;i< _reward.Length;i++)
                    {
                        // A positive amount is shown and anything else hides the slot. For
                        // example, resources {0, 5} hide slot 0 and show 5 in slot 1.
                        if (sd.reward.resource[i] > 0)
                        {
                            _reward[i].value1 = sd.reward.resource[i];
                            _reward[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            _reward[i].gameObject.SetActive(false);
                        }
                    }
                }

                if(_memo != null)
                {
                    // ViewData blanks the memo text, while ViewClear hides the memo object.
                    // ViewData never shows the memo object again.
                    _memo.text = "";
                }

                if (_comment != null)
                {
                    _comment.text = sd.comment;
                }
                if (_infom != null)
                {
                    _infom.ViewData(sd);
                }
            }


        }

        public override void ViewClear()
        {
            if (_name != null)
            {
                _name.text = "";
            }

            if (_cate != null)
            {
                _cate.gameObject.SetActive(false);
            }

            if(_difficulty != null)
            {
                _difficulty.gameObject.SetActive(false);
            }

            if (_image != null)
            {
                _image.gameObject.SetActive(false);
            }

            if (_memo != null)
            {
                _memo.gameObject.SetActive(false);
            }


            // The array itself is used without a check here, so ViewClear needs _reward assigned.
            // Null entries are skipped.
            for (var i = 0; i < _reward.Length; i++)
            {
                if (_reward[i] != null)
                {
                    _reward[i].gameObject.SetActive(false);
                }
            }

            if (_comment != null)
            {
                _comment.text = "";
            }

            if (_infom != null)
            {
                // The nested panel is hidden as well.
                _infom.ViewClear();
            }



        }



    }
}
