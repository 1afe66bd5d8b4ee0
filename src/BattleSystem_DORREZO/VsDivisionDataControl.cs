/*
 * Builds one battle row of the final result. Init sizes the row and its panel to fit the larger of
 * the player and enemy division counts. It then spawns one prefab per pair, passing null for a
 * side that has fewer divisions. Finally it sets the headline texts, a result label and one of
 * three result images.
 */
using BattleSystem;
using CoreSystem.SoundManager;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BattleSystem_DORREZO
{
    public class VsDivisionDataControl : MonoBehaviour
    {
        //- メンバ変数 -------------------------------------------------------
        public TextMeshProUGUI battleField;
        public TextMeshProUGUI battleCount;
        public TextMeshProUGUI winlose;
        public Image image;
        public GameObject vsDivisionPlafab;
        public GameObject panel;
        public GameObject side;
        public List<Sprite> resultImage;


        //- プライベートメンバ 変数 --------------------------------------------
        private List<GameObject> vsDivisionObj;

        private FinalResultControl ctrl;
        private FinalResultBattleCode code;

        /// <summary>
        /// Both lists are indexed by division count minus one. Heights are 100, 160 and 220, and
        /// row y positions step down by 64, so the larger count must lie from 1 to 3.
        /// </summary>
        List<int> vsDataSize;
        List<int> vsDataPos;

        //- プレロード関数 ------------------------------------------------
        void Start()
        {

        }

        //- プライベートメンバー 関数 -----------------------------------------
        public void Init(FinalResultControl ctrl,FinalResultBattleCode code)
        {
            this.ctrl = ctrl;
            this.code = code;

            vsDivisionObj = new List<GameObject>();

            vsDataSize = new List<int> { 100, 160, 220 };
            vsDataPos = new List<int> { -64, -128, -192 };

            // With 2 players and 3 enemies, maxEvend is 3 and the height is 220. Rows sit at -64,
            // -128 and -192, and the third row gets a null player.
            int maxEvend = Math.Max(code.players.Count, code.enemys.Count);
            GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, vsDataSize[maxEvend - 1]);
            panel.GetComponent<RectTransform>().sizeDelta = GetComponent<RectTransform>().sizeDelta;

            // Only side 1 sets the scale to 1, 1, 1. Other sides keep the scale from the scene.
            if( code.side==1){
                side.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
            }

            for ( int i=0; i < maxEvend; i++)
            {
                Debug.Log("--師団作成："+i+"番");
                GameObject go = Instantiate(vsDivisionPlafab,transform);
                Vector3 vect = go.GetComponent<RectTransform>().anchoredPosition;
                vect.y = vsDataPos[i];
                go.GetComponent<RectTransform>().anchoredPosition = vect;
                // These texts are set again on every pass with the same values. The full-width ＝
                // is turned into an ASCII = in both names.
                battleCount.text = string.Format("第{0}戦", code.index);
                battleField.text = string.Format("【{0}】に『{1}』が侵攻！", code.field.Replace("＝", "="), code.invader.Replace("＝", "="));

                List<FinalResultBattleCode.Divisions> list = new List<FinalResultBattleCode.Divisions>();
                if( code.players.Count > i)
                {
                    list.Add(code.players[i]);
                }else
                {
                    list.Add(null);
                }
                if (code.enemys.Count > i)
                {
                    list.Add(code.enemys[i]);
                }else
                {
                    list.Add(null);
                }
                // The coroutine runs on the new prefab's own component. Its first argument is the
                // player and its second the enemy, either of which may be null.
                StartCoroutine(go.GetComponent<VsDivisionPrefabControl>().Init(list[0],list[1]));
            }
            winlose.text = GetResult();
            // A result of 0 or above picks image 2, and -1 or -3 picks image 1. Any other value,
            // such as -2 or anything below -3, picks image 0.
            if( code.result >= 0)
            {
                image.sprite = resultImage[2];
            }else if( code.result == -1 || code.result == -3)
            {
                image.sprite = resultImage[1];
            }
            else
            {
                image.sprite = resultImage[0];
            }
        }
        /// <summary>
        /// Side 0 and side 1 share labels for -1, -3 and 3 but differ for -2, 1 and 2. Any other
        /// value, 0 included, yields the draw label.
        /// </summary>
        string GetResult()
        {
            if( code.side == 0 ) {
                switch (code.result)
                {
                    case -1: return "完勝";
                    case -2: return "優勢";
                    case -3: return "勝利s";
                    case 1: return "全滅";
                    case 2: return "敗走";
                    case 3: return "撤退";
                }
                return "引分";
            }
            switch (code.result)
            {
                case -1: return "完勝";
                case -2: return "防衛";
                case -3: return "勝利s";
                case 1: return "陥落";
                case 2: return "防衛";
                case 3: return "撤退";
            }
            return "引分";
        }
        //- パブリック 関数 ---------------------------------------------------
        void Update()
        {

        }
    }
}
