/*
 * Holds one mission-clear record and turns it into a tagged option list and back. Encode rebuilds
 * the inherited _options list as a "createMissionClear" marker followed by key=value entries, then
 * hands it to Save. Decode calls Load to refill _options and copies each recognised value back
 * into the matching field. Both methods reuse the same inherited _options list, so one call's
 * contents replace the last's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class MissionClearCode : OptionDecoder
    {
        public string name;
        public string scenery;
        public string difficulty;

        public int berserk;
        public int turn;
        public int clash;
        public int occupation;
        public int maxBase;
        public int wins;
        public int Lose;
        public int score;
        public string rate;
        public string evaluation;
        /// <summary>
        /// Decode writes into this list by index rather than appending, so it must already have a
        /// slot for every reward in the encoded text.
        /// </summary>
        public List<int> rewards;
        public string items;

        public MissionClearCode()
        {
            this.rewards = DataSetDef.SetInitialize(4, 0);
        }

        /// <summary>
        /// Clears the shared _options first, so entries from an earlier Encode or Decode never leak
        /// into the result.
        /// </summary>
        public string Encode()
        {
            _options.Clear();
            _options.Add("createMissionClear");
            _options.Add("name=" + name);
            _options.Add("scenery=" + scenery);
            _options.Add("difficulty=" + difficulty);
            _options.Add("berserk=" + berserk.ToString());
            _options.Add("turn=" + turn.ToString());
            _options.Add("clash=" + clash.ToString());
            _options.Add("occupation=" + occupation.ToString());
            _options.Add("maxBase=" + maxBase.ToString());
            _options.Add("wins=" + wins.ToString());
            _options.Add("Lose=" + Lose.ToString());
            _options.Add("score=" + score.ToString());
            _options.Add("rate=" + rate);
            _options.Add("evaluation=" + evaluation);
            // Rewards become one entry joined by '/'; for example [3, 0, 1, 2] gives
            // "rewards=3/0/1/2".
            _options.Add("rewards=" + string.Join("/", this.rewards.ConvertAll(a =>
            {
                return a.ToString();
            }).ToArray()));
            // The items entry is left out when items is empty, and Decode then leaves the field
            // unchanged.
            if (!items.IsEmpty()) _options.Add("items=" + items);
            return Save(_options.ToArray());
        }

        /// <summary>
        /// Fields with no entry in the input keep their current values. int.Parse throws on any
        /// non-numeric value for a numeric key.
        /// </summary>
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (var t in _options)
            {
                if (t != null)
                {
                    // Only t2[1] is read, so a value holding '=' is cut at its first '='. An entry
                    // with no '=' must not match a key, or t2[1] is out of range.
                    string[] t2 = t.Split('=');

                    // Keys are matched with Contains in this fixed order and the first hit wins,
                    // so a new key whose text contains an earlier key would be caught by that
                    // earlier branch.
                    if (t2[0].Contains("name"))
                    {
                        name = t2[1];
                    }
                    else if (t2[0].Contains("scenery"))
                    {
                        scenery = t2[1];
                    }
                    else if (t2[0].Contains("difficulty"))
                    {
                        difficulty = t2[1];
                    }
                    else if (t2[0].Contains("berserk"))
                    {
                        berserk = int.Parse(t2[1]);
                    }
                    else if (t2[0].Contains("turn"))
                    {
                        turn = int.Parse(t2[1]);
                    }
                    else if (t2[0].Contains("clash"))
                    {
                        clash = int.Parse(t2[1]);
                    }
                    else if (t2[0].Contains("occupation"))
                    {
                        occupation = int.Parse(t2[1]);
                    }
                    else if (t2[0].Contains("maxBase"))
                    {
                        maxBase = int.Parse(t2[1]);
                    }
                    else if (t2[0].Contains("wins"))
                    {
                        wins = int.Parse(t2[1]);
                    }
                    else if (t2[0].Contains("Lose"))
                    {
                        Lose = int.Parse(t2[1]);
                    }
                    else if (t2[0].Contains("score"))
                    {
                        score = int.Parse(t2[1]);
                    }
                    else if (t2[0].Contains("rate"))
                    {
                        rate = t2[1];
                    }
                    else if (t2[0].Contains("evaluation"))
                    {
                        evaluation = t2[1];
                    }
                    else
                    {
                        // The leading "createMissionClear" marker lands here and matches neither
                        // key, so it is skipped without reading t2[1].
                        if (t2[0].Contains("rewards"))
                        {
                            string[] t3 = t2[1].Split('/');
                            // With four reward slots, "3/0/1/2" fills slots 0 to 3; a fifth part
                            // would index past the end and throw.
                            for (int t1 = 0; t1 < t3.Length; t1++)
                            {
                                rewards[t1] = int.Parse(t3[t1]);
                            }
                        }
                        if (t2[0].Contains("items"))
                        {
                            items = t2[1];
                        }
                    }
                }
            }
        }
    }
}
