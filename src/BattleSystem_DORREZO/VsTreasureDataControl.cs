/*
 * Shows one reward item. Init either stores a result code or builds one from an id, count and
 * name, then starts LoadIcon. LoadIcon looks the id up in the item data set; when it finds the
 * item, it sets the rarity text, the icon from a bundle keyed by the first three characters of the
 * id, the name and the count. Ids containing 'E15' get a suffix appended to the name. GetRagna
 * maps the ids E15-02 to E15-41 to 1 to 40.
 */
using BattleSystem;
using CoreSystem;
using CoreSystem.SoundManager;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BattleSystem_DORREZO
{
    public class VsTreasureDataControl : MonoBehaviour
    {
        //- メンバ変数 -------------------------------------------------------
        public Image icon;
        public TextMeshProUGUI text;
        public TextMeshProUGUI count;
        public TextMeshProUGUI rank;

        //- プライベートメンバ 変数 --------------------------------------------
        private FinalResultControl ctrl;
        private FinalResultTreasureCode code;

        //- プレロード関数 ------------------------------------------------
        void Start()
        {

        }
        //- プライベートメンバー 関数 -----------------------------------------
        public void Init(FinalResultControl ctrl, FinalResultTreasureCode code)
        {
            this.ctrl = ctrl;
            this.code = code;
            StartCoroutine(LoadIcon());
        }
        /// <summary>
        /// This overload builds its own code and leaves ctrl unset.
        /// </summary>
        public void Init(string id, int count, string name)
        {
            code = new FinalResultTreasureCode();
            code.id = id;
            code.count = count;
            code.name = name;
            StartCoroutine(LoadIcon());
        }

        IEnumerator LoadIcon()
        {
            // The match is made by id alone. When no item is found, the icon and all texts keep
            // their previous contents.
            DataSet.ItemDataSet di = DataSet.LDDataSetBase<DataSet.LDItemDataSet, DataSet.ItemDataSet>.Instance.Find(a => a.id == code.id);
            if (di.IsNull())
            {
                yield break;
            }
            // A rare value of 3 shows as 'R3'.
            this.rank.text = "R" + di.rare;
            // Both branches load the icon and count the same way. They differ only in the suffix
            // added to the name.
            if (code.id.IndexOf("E15")==-1)
            {
                // The first three characters name the bundle, so an id such as 'E15-02' loads
                // 'itemresource@E15:E15-02'. Ids shorter than three characters make Substring
                // throw.
                this.icon.sprite = AssetLoad.Load<Sprite>("itemresource@" + code.id.Substring(0, 3) + ":" + code.id);
                this.text.text = code.name;
                // The count shows only above 1. A count of 3 becomes 'x3', while 1 or 0 leaves the
                // text empty.
                this.count.text = code.count > 1 ? "x" + code.count.ToString() : "";
            }
            else {
                this.icon.sprite = AssetLoad.Load<Sprite>("itemresource@" + code.id.Substring(0, 3) + ":" + code.id);
                this.text.text = code.name + "のラグナ";
                this.count.text = code.count > 1 ? "x" + code.count.ToString() : "";
            }
        }

        /// <summary>
        /// Returns the id's number minus one. For example, E15-10 gives 9. Any id outside E15-02 to
        /// E15-41, E15-01 included, gives 0.
        /// </summary>
        private int GetRagna( string id) {
            switch (id)
            {
                case "E15-02": return 1;
                case "E15-03": return 2;
                case "E15-04": return 3;
                case "E15-05": return 4;
                case "E15-06": return 5;
                case "E15-07": return 6;
                case "E15-08": return 7;
                case "E15-09": return 8;
                case "E15-10": return 9;
                case "E15-11": return 10;
                case "E15-12": return 11;
                case "E15-13": return 12;
                case "E15-14": return 13;
                case "E15-15": return 14;
                case "E15-16": return 15;
                case "E15-17": return 16;
                case "E15-18": return 17;
                case "E15-19": return 18;
                case "E15-20": return 19;
                case "E15-21": return 20;
                case "E15-22": return 21;
                case "E15-23": return 22;
                case "E15-24": return 23;
                case "E15-25": return 24;
                case "E15-26": return 25;
                case "E15-27": return 26;
                case "E15-28": return 27;
                case "E15-29": return 28;
                case "E15-30": return 29;
                case "E15-31": return 30;
                case "E15-32": return 31;
                case "E15-33": return 32;
                case "E15-34": return 33;
                case "E15-35": return 34;
                case "E15-36": return 35;
                case "E15-37": return 36;
                case "E15-38": return 37;
                case "E15-39": return 38;
                case "E15-40": return 39;
                case "E15-41": return 40;
            }
            return 0;
        }
        //- パブリック 関数 ---------------------------------------------------
        void Update()
        {

        }
    }
}
