/*
 * Holds a list of named correction values and converts it to and from a "makeGeographic" tag. The
 * tag has a single cell entry that packs each pair as name;value, with pairs separated by '/'.
 * name and value are parallel lists read by the same index, so they must stay the same length.
 * View writes the pairs to the Unity console.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem_DORREZO
{
    public class GeographicCode : OptionDecoder
    {
        /// <summary>
        /// 文字列
        /// </summary>
        public List<string> name;

        /// <summary>
        /// 補正値
        /// </summary>
        public List<int> value;

        /// <summary>
        /// コンストラクタ	
        /// </summary>
        public GeographicCode()
        {
            name = new List<string>();
            value = new List<int>();
        }

        /// <summary>
        /// デバック情報出力
        /// </summary>
        public void View()
        {
            UnityEngine.Debug.Log("### Geographic Class ###");
            string message = "[Geographic]";
            for (int i = 0; i < this.name.Count; i++)
            {
                // The "+##;-##" format shows the sign: 5 prints as "+5", -3 as "-3", and 0 as a
                // bare "+".
                message += string
                    .Format(
                        "【{0}:{1}】",
                        this.name[i],
                        this.value[i].ToString("+##;-##"));
            }
            UnityEngine.Debug.Log(message);
        }

        /// <summary>
        /// タグ作成
        /// </summary>
        public string Encode()
        {
            _options.Clear();
            _options.Add("makeGeographic");
            List<string> b = new List<string>();
            for (int i = 0; i < this.name.Count; i++)
            {
                b.Add(this.name[i] + ";" + this.value[i].ToString());
            }
            _options.Add(string.Format("cell={0}", string.Join("/", b.ToArray())));
            return Save(_options.ToArray());
        }

        /// <summary>
        /// A0005 makeGeographic/cell=文字列;No/正の場合はPlus、負の場合はMinus/
        /// </summary>
        public void Decode(string[] _tag)
        {
            // Both lists are cleared before Load, so each Decode replaces the earlier pairs
            // instead of adding to them.
            name.Clear();
            value.Clear();
            Load(_tag);
            foreach (string item in _options)
            {
                if (item == null) continue;
                var a = item.Split('=', StringSplitOptions.None);
                if (a[0].Contains("cell"))
                {
                    // RemoveEmptyEntries drops the empty piece that an empty list or a trailing
                    // '/' would leave. Example: "A;2/B;-1" gives names A and B with values 2 and
                    // -1.
                    foreach (var s in a[1].Split('/', StringSplitOptions.RemoveEmptyEntries))
                    {
                        var b = s.Split(';', StringSplitOptions.None);
                        name.Add(b[0]);
                        value.Add(int.Parse(b[1]));
                    }
                }
            }
        }
    }
}
