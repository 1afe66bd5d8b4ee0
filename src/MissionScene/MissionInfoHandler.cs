/*
 * Fills a mission detail panel from the MissionsData that the base class's GetData returns. The
 * panel shows an optional illustration, a face with its comment backing, a category icon, the name
 * and condition texts, and four resource rewards. It also shows up to five special rewards parsed
 * from a string chosen by the saved difficulty, plus a limit label. When no data is available,
 * ViewClear blanks every element.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
using CoreSystem.Expander;
using System;
using FunctionSets;

namespace MissionScene {
    public class MissionInfoHandler : InfoHandlerBase {
        [SerializeField]
        [SetComponent("panel")]
        private GameObject _panel;

        [SerializeField]
        [SetComponent("platetop/imageback/image")]
        private Image _image;

        [SerializeField]
        [HideInInspector]
        [SetComponent("platetop/nameback/name")]
        private ValueControl _name;

        [SerializeField]
        [SetComponent("platetop/back/comments")]
        private ValueControl _comments;

        [SerializeField]
        [SetComponent("platetop/commentsback")]
        private Image _commentsback;

        [SerializeField]
        [SetComponent("platetop/face")]
        private Image _face;

        [SerializeField]
        [SetComponent("plate/reward{0}", 4)]
        private ValueControl[] _reward;

        [SerializeField]
        [SetComponent("plate/special{0}", 5)]
        private ValueControl[] _special;

        [SerializeField]
        [SetComponent("plate/challenge")]
        private ValueControl _challenge;

        [SerializeField]
        [SetComponent("plate/winConditions")]
        private ValueControl _winConditions;

        [SerializeField]
        [SetComponent("plate/loseConditions")]
        private ValueControl _loseConditions;

        [SerializeField]
        [SetComponent("plate/spConditions")]
        private ValueControl _spConditions;

        [SerializeField]
        [SetComponent("platetop/nameback/cate")]
        private Image _cate;

        [SerializeField]
        private Sprite[] _cates;

        [SerializeField]
        [SetComponent("plate/limit")]
        private ValueControl _limit;



        // Start is called before the first frame update
        void Start() {
        }


        // Update is called once per frame
        void Update() {
        }



        /// <summary>
        /// データの表示
        /// </summary>
        public override void ViewData() {
            FunctionSets.MissionsData md = GetData<MissionsData>();
            // 在るなら
            if(md != null) {
                string spkey;
                // 立ち絵の有無表示
                if(!StringExtensions.IsEmpty(md.image)){
                    // The illustration goes through AssetLoad.Load with the "missionimage@" key,
                    // while the face below uses AssetLoad.Resource, so the two images come from
                    // different loaders.
                    string key=StringExtensions.Params("missionimage@{0}", md.image);
                    _image.sprite = AssetLoad.Load<Sprite>(key);
                    _image.enabled = true;
                }
                else {
                    _image.enabled = false;
                }

                // イベント顔の有無表示
                if(!StringExtensions.IsEmpty(md.missionFace)) {
                    string key = StringExtensions.Params("chip_face_mam_L:{0}", md.missionFace);
                    _face.sprite = AssetLoad.Resource<Sprite>(key);
                    _face.enabled = true;
                    // The comment backing is shown and hidden together with the face, never on its
                    // own.
                    _commentsback.enabled = true;
                }
                else {
                    _face.enabled = false;
                    _commentsback.enabled = false;
                }

                // カテゴリー表示
                _cate.sprite = _cates[md.category];
                _cate.enabled = true;


                // 基本データ表示
                _name.text = md.name;
                _comments.text = md.comment;
                // reward.resource must hold at least four entries, one per reward slot.
                _reward[0].value1 = md.reward.resource[0];
                _reward[1].value1 = md.reward.resource[1];
                _reward[2].value1 = md.reward.resource[2];
                _reward[3].value1 = md.reward.resource[3];
                _challenge.text = md.challenge;
                _winConditions.text = md.winConditions;
                _loseConditions.text = md.loseConditions;
                _spConditions.text = md.spConditions;


                // 特殊報酬の表示
                for(int i = 0; i < 5; i ++) {
                    _special[i].gameObject.SetActive(false);
                }

                // The saved game difficulty is the index into reward.special, so each difficulty
                // has its own special-reward string.
                spkey = md.reward.special[UserDataSet.Save.gameData.difficulty];
                if(!StringExtensions.IsEmpty(spkey)) {
                    // The string holds semicolon-separated pairs of item id and count. With
                    // "A-1;3;B-2;5", slot 0 shows item A-1 with count 3 and slot 1 shows item B-2
                    // with count 5. i steps 0, 2, 4, 6, 8, so at most five pairs are read. j
                    // advances on every step, so a pair with an empty id leaves its own slot
                    // hidden instead of shifting later pairs up.
                    string[] sp = spkey.Split(';');
                    int j = 0;
                    for(int i = 0; i < 10; i += 2) {
                        if(i < sp.Length && !StringExtensions.IsEmpty(sp[i])) {
                            // The key combines the part of the id before its first '-' with the
                            // whole id. For A-1 this gives "itemresource@A:A-1".
                            string key = StringExtensions.Params(
                                "itemresource@{0}:{1}",
                                sp[i].Split('-')[0],
                                sp[i]);
                            _special[j].targetImage.sprite = AssetLoad.Load<Sprite>(
                                key);
                            // The count is parsed with int.Parse, so a pair whose count is missing
                            // or not numeric throws here.
                            _special[j].value1 = int.Parse(sp[i + 1]);
                            _special[j].gameObject.SetActive(true);
                        }
                        j++;
                    }
                }
                _limit.text = GetLimitStr(md.limit, md.advanceLimit);
            }
            // 情報うしなうてるならClearする
            else {
                // Missing data clears the panel rather than leaving the previous mission's content
                // on screen.
                ViewClear();
            }
        }


        /// <summary>
        /// データのクリア
        /// </summary>
        public override void ViewClear() {
            // Clear Sprites
            _image.enabled = false;
            // Only the enabled flags are switched off, so the old sprites stay assigned to the
            // images until the next ViewData.
            _face.enabled = false;
            _commentsback.enabled = false;
            _cate.enabled = false;

            // Clear Values
            _name.text = "";
            _comments.text = "";
            _reward[0].value1 = 0;
            _reward[1].value1 = 0;
            _reward[2].value1 = 0;
            _reward[3].value1 = 0;
            _limit.text = "";
            _challenge.text = "";
            _winConditions.text = "";
            _loseConditions.text = "";
            _spConditions.text = "";

            // Clear SpecialReward
            for(int i = 0; i < 5; i ++) {
                _special[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 制限文字を生成して返す
        /// </summary>
        /// <param name="ix"></param>
        /// <param name="ad"></param>
        /// <returns></returns>
        public string GetLimitStr(int ix, string ad) {
            // A limit of -1 returns the advanceLimit text unchanged, and 0 returns the fixed
            // "期限無し" label. Any other number n is formatted into "{n}章終了", so 3 gives "3章終了".
            return
            ix switch
            {
                -1 => ad,
                0 => "期限無し",
                _ => StringExtensions.Params("{0}章終了", ix),

            };
        }

    }
}
