/*
 * Carries the data of a battle result screen and converts it to and from a "result" tag. Encode
 * clears the inherited _options list, appends one key=value entry per field and passes them to
 * Save. Decode runs Load, then fills fields from each non-null entry, choosing the field by
 * whether the key contains a given word. Numbers go through int.Parse, lists travel as
 * '/'-separated values, and text fields keep the value exactly as it appears after '='.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem_DORREZO
{
    public class ResultCode : OptionDecoder
    {
        public int side;

        public int image;

        public string text;

        public int result;

        public int damage;

        public int exp;

        public int gold;

        public int score;

        public int trehun;

        /// <summary>
        /// 勲
        /// </summary>
        public List<int> reward;

        public List<string> equips;

        public List<string> materials;

        /// <summary>
        /// 人数表示　1はNoneとして扱う
        /// </summary>
        public List<int> difference;

        public List<int> HP;

        public List<int> maxHP;

        public string unit;

        public string unique;

        public string title;

        public string comment;

        public ResultCode()
        {
            reward = new List<int>();
            equips = new List<string>();
            materials = new List<string>();
            // difference, HP and maxHP start from DataSetDef.SetInitialize(6, 0), so Encode has
            // values to write before any Decode; Decode clears and refills them, so after decoding
            // their length follows the tag.
            difference = DataSetDef.SetInitialize(6, 0);
            HP = DataSetDef.SetInitialize(6, 0);
            maxHP = DataSetDef.SetInitialize(6, 0);
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("result");
            _options.Add(string.Format("side={0}", side));
            _options.Add(string.Format("image={0}", image));
            _options.Add(string.Format("text={0}", text));
            _options.Add(string.Format("result={0}", result));
            _options.Add(string.Format("damage={0}", damage));
            _options.Add(string.Format("exp={0}", exp));
            _options.Add(string.Format("gold={0}", gold));
            _options.Add(string.Format("score={0}", score));
            // reward is always written, even when empty as "reward=", and Decode reads that back
            // as no entries because it splits with RemoveEmptyEntries.
            _options.Add(string.Format("reward={0}", string.Join("/", reward.ConvertAll<string>(a => a.ToString()).ToArray())));
            // equips and materials are skipped when empty, because Decode splits them without
            // removing empties and would otherwise add one empty string.
            if (equips.Count > 0)
            {
                _options.Add(string.Format("equips={0}", string.Join("/", equips.ToArray())));
            }
            if (materials.Count > 0)
            {
                _options.Add(string.Format("materials={0}", string.Join("/", materials.ToArray())));
            }
            _options.Add(string.Format("difference={0}", string.Join("/", difference.ConvertAll<string>(a => a.ToString()).ToArray())));
            _options.Add(string.Format("HP={0}", string.Join("/", HP.ConvertAll<string>(a => a.ToString()).ToArray())));
            _options.Add(string.Format("maxHP={0}", string.Join("/", maxHP.ConvertAll<string>(a => a.ToString()).ToArray())));
            // The unit id is placed into a resource path twice: unit "12" writes
            // "unit=unitresource@bfs12:bf12".
            _options.Add(string.Format("unit=unitresource@bfs{0}:bf{0}", unit));
            _options.Add(string.Format("unique={0}", unique));
            _options.Add(string.Format("title={0}", title));
            _options.Add(string.Format("comment={0}", comment));
            _options.Add(string.Format("trehun={0}", trehun));
            return Save(_options.ToArray());
        }

        /// <summary>
        /// A0044 result
        /// </summary>
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (string item in _options)
            {
                if (item == null)
                {
                    continue;
                }
                // The value is the text between the first '=' and any second one, so text, title
                // and comment must not contain '='.
                string[] array = item.Split('=', StringSplitOptions.None);
                // Keys are matched by substring, so the order of the branches decides which field
                // a key lands in.
                if (array[0].Contains("side"))
                {
                    side = int.Parse(array[1]);
                }
                else if (array[0].Contains("image"))
                {
                    image = int.Parse(array[1]);
                }
                else if (array[0].Contains("text"))
                {
                    text = array[1];
                }
                else if (array[0].Contains("trehun"))
                {
                    trehun = int.Parse(array[1]);
                }
                else if (array[0].Contains("result"))
                {
                    result = int.Parse(array[1]);
                }
                else if (array[0].Contains("damage"))
                {
                    damage = int.Parse(array[1]);
                }
                else if (array[0].Contains("exp"))
                {
                    exp = int.Parse(array[1]);
                }
                else if (array[0].Contains("gold"))
                {
                    gold = int.Parse(array[1]);
                }
                else if (array[0].Contains("score"))
                {
                    score = int.Parse(array[1]);
                }
                else if (array[0].Contains("reward"))
                {
                    // reward, equips and materials are appended to without clearing, so decoding
                    // twice into one object repeats their entries.
                    string[] array2 = array[1].Split('/', StringSplitOptions.RemoveEmptyEntries);
                    foreach (string text1 in array2)
                    {
                        reward.Add(int.Parse(text1));
                    }
                }
                else if (array[0].Contains("equips"))
                {
                    string[] array3 = array[1].Split('/', StringSplitOptions.None);
                    foreach (string item2 in array3)
                    {
                        equips.Add(item2);
                    }
                }
                else if (array[0].Contains("materials"))
                {
                    string[] array4 = array[1].Split('/', StringSplitOptions.None);
                    foreach (string item3 in array4)
                    {
                        materials.Add(item3);
                    }
                }
                else if (array[0].Contains("difference"))
                {
                    string[] array5 = array[1].Split('/', StringSplitOptions.None);
                    // difference is cleared before refilling, so its size becomes the number of
                    // '/' pieces in the tag.
                    difference.Clear();
                    foreach (string text2 in array5)
                    {
                        difference.Add(int.Parse(text2));
                    }
                }
                else if (array[0].Contains("maxHP"))
                {
                    // maxHP is tested before HP because the key "maxHP" contains "HP"; if the
                    // branches were swapped, maxHP values would go into HP.
                    string[] array7 = array[1].Split('/', StringSplitOptions.None);
                    maxHP.Clear();
                    foreach (string text4 in array7)
                    {
                        maxHP.Add(int.Parse(text4));
                    }
                }
                else if (array[0].Contains("HP"))
                {
                    string[] array6 = array[1].Split('/', StringSplitOptions.None);
                    HP.Clear();
                    foreach (string text3 in array6)
                    {
                        HP.Add(int.Parse(text3));
                    }
                }
                else if (array[0].Contains("unit"))
                {
                    // unit receives the whole resource path that Encode built, such as
                    // "unitresource@bfs12:bf12", not the bare id.
                    unit = array[1];
                }
                else if (array[0].Contains("unique"))
                {
                    unique = array[1];
                }
                else if (array[0].Contains("title"))
                {
                    title = array[1];
                }
                else if (array[0].Contains("comment"))
                {
                    comment = array[1];
                }
            }
        }
    }
}
