/*
 * Fills a division stance panel. SetComment builds the policy and alignment description lists, and
 * CreateIcons fills the division icon window. CreatePolicy and CreateAlignment each pick an entry
 * by index and show its sprite, label and description. SetComment has to run before either Create
 * method, because the description lists are only created there. SetPositon moves the panel to one
 * of three preset heights.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DataSet;
using CoreSystem;

namespace BattleSystem_DORREZO
{
    /// <summary>
    /// 師団スタンス表示管理
    /// </summary>
    public class StanceDivisionControl : MonoBehaviour
    {
        //=========================================================
        //　メンバ変数
        //=========================================================

        //師団表示ウィンドウ
        public List<Image> icons;

        //スタンスアイコン
        public List<Sprite> policyImage;
        public List<Sprite> alignmentImage;

        //説明
        private List<string> policyComm;
        private List<string> alignmentComm;

        //画像オブジェクト
        public List<Image> icon;
        /// <summary>
        /// Index 0 of icon, lavel and comment is the policy slot and index 1 is the alignment slot;
        /// icons is the separate icon window filled by CreateIcons.
        /// </summary>
        public List<TextMeshProUGUI> lavel;
        public List<TextMeshProUGUI> comment;

        //ポジション
        private List<int> y = new List<int> { 0, -128, 128 };

        //=========================================================
        //　メソッド
        //=========================================================

        //--------------------------------------------
        // 値のセット
        //--------------------------------------------
        public void SetComment()
        {
            // One index selects from the sprite list, the label table and this list together, so
            // all three must keep the same order; each description list has four entries.
            policyComm = new List<string>
            {
                "師団内ユニットの攻撃値上昇/計略タイプ師団への与ダメージ+25％",
                "師団内ユニットの防御値上昇/進撃タイプ師団への与ダメージ+25％",
                "師団内ユニットの速度値知力値上昇/防備タイプ師団への与ダメージ+25％",
                "師団内ユニットの全ステータス上昇"
            };

            alignmentComm = new List<string>
            {
                "混沌勢力師団と敵対し、混沌タイプ師団への与ダメージ+25％",
                "秩序勢力師団と敵対し、秩序タイプ師団への与ダメージ+25％",
                "秩序と混沌勢力師団に優位であり、秩序・混沌タイプ師団への与ダメージ+25％",
                "破滅勢力師団に優位であり、破滅タイプ師団への与ダメージ+25％",
            };

        }

        //--------------------------------------------
        // 位置変更
        //--------------------------------------------
        public void SetPositon(int n)
        {
            // n indexes y: 0 gives Y 0, 1 gives -128 and 2 gives 128, and any other n throws. Z
            // becomes 0 because the position passes through a Vector2.
            Vector2 pos = transform.GetComponent<RectTransform>().localPosition;
            pos.y = y[n];
            transform.GetComponent<RectTransform>().localPosition = pos;
        }

        //--------------------------------------------
        // アイコン設定
        //--------------------------------------------
        public void CreateIcons(List<Sprite> p)
        {
            // p needs at least as many entries as icons. A null entry hides that slot's image; any
            // other entry becomes its sprite.
            for (int i = 0; i < icons.Count; i++)
            {
                if (p[i].IsNull())
                {
                    icons[i].enabled = false;
                }
                else
                {
                    icons[i].sprite = p[i];
                }
            }

        }


        //--------------------------------------------
        // 方針アイコン設定
        //--------------------------------------------
        public void CreatePolicy(int i)
        {
            // A negative index leaves the slot as it was; valid values are 0 to 3, the size of the
            // description list.
            if (i > -1)
            {

                icon[0].sprite = policyImage[i];
                lavel[0].text = DataSetDef.STR_UNITDATASET_POLICY[i];
                comment[0].text = policyComm[i];
                
            }
        }

        //--------------------------------------------
        // 陣営アイコン設定
        //--------------------------------------------
        public void CreateAlignment(int i)
        {
            // Same rule as CreatePolicy, but writes into slot 1.
            if (i > -1)
            {
                icon[1].sprite = alignmentImage[i];
                lavel[1].text = DataSetDef.STR_UNITDATASET_ALIGNMENT[i];
                comment[1].text = alignmentComm[i];
            }
        }
        private void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
