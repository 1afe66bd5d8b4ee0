/*
 * Defines four tag codes for payment, per-battle, treasure and mission-clear data. Each has an
 * Encode that clears the inherited _options list, appends key=value entries and returns Save of
 * them, and a Decode that runs Load and fills fields from the non-null entries. Keys are matched
 * with Contains, numbers are read with int.Parse, and lists are '/'-separated. The battle code
 * nests Divisions records that use '/' and ';' themselves, so it joins those records with "<>".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem_DORREZO
{
    public class FinalResultPaymentCode : OptionDecoder
    {
        public int battles;

        public int clash;

        public List<int> payment;

        public FinalResultPaymentCode()
        {
            // Decode writes payment by index, so it starts from DataSetDef.SetInitialize(6, 0),
            // and a tag with more pieces than slots throws.
            payment = DataSetDef.SetInitialize(6, 0);
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("finalPayment");
            _options.Add(string.Format("battles={0}", battles));
            _options.Add(string.Format("clash={0}", clash));
            // Example: payment [1, 2, 3, 4, 5, 6] encodes as "payment=1/2/3/4/5/6".
            _options.Add(string.Format("payment={0}", string.Join("/", payment.ConvertAll<string>(a => a.ToString()).ToArray())));
            return Save(_options.ToArray());
        }

        /// <summary>
        /// A0045 finalPayment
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
                string[] array = item.Split('=', StringSplitOptions.None);
                if (array[0].Contains("battles"))
                {
                    battles = int.Parse(array[1]);
                }
                else if (array[0].Contains("clash"))
                {
                    clash = int.Parse(array[1]);
                }
                else if (array[0].Contains("payment"))
                {
                    string[] array2 = array[1].Split('/', StringSplitOptions.None);
                    for (int j = 0; j < array2.Length; j++)
                    {
                        // If the tag has fewer pieces than slots, the remaining slots keep their
                        // earlier values.
                        payment[j] = int.Parse(array2[j]);
                    }
                }
            }
        }
    }

    public class FinalResultBattleCode : OptionDecoder
    {
        public int index;

        public string field;

        public string invader;

        public int side;

        public int result;

        public List<Divisions> players;

        public List<Divisions> enemys;

        public FinalResultBattleCode()
        {
            players = new List<Divisions>();
            enemys = new List<Divisions>();
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("finalBattle");
            _options.Add("index=" + index.ToString());
            _options.Add("side=" + side.ToString());
            _options.Add("field=" + field);
            _options.Add("invader=" + invader);
            _options.Add("result=" + result.ToString());
            // Records are joined with "<>" because each Divisions.Join already puts '/' between
            // its own fields and ';' inside its icon list.
            _options.Add("players=" + string.Join("<>", players.ConvertAll<string>(a => a.Join()).ToArray()));
            _options.Add("enemys=" + string.Join("<>", enemys.ConvertAll<string>(a => a.Join()).ToArray()));
            return Save(_options.ToArray());
        }

        /// <summary>
        /// A0046 finalBattle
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
                string[] array = item.Split('=', StringSplitOptions.None);
                if (array[0].Contains("index"))
                {
                    index = int.Parse(array[1]);
                }
                else if (array[0].Contains("field"))
                {
                    field = array[1];
                }
                else if (array[0].Contains("invader"))
                {
                    invader = array[1];
                }
                else if (array[0].Contains("side"))
                {
                    side = int.Parse(array[1]);
                }
                else if (array[0].Contains("result"))
                {
                    result = int.Parse(array[1]);
                }
                else
                {
                    // players and enemys are appended to without clearing, so decoding into an
                    // object that was used before extends the lists.
                    if (array[0].Contains("players"))
                    {
                        // An empty list encodes as "players=". That splits into one empty piece
                        // and decodes as one Divisions whose name is empty and whose other fields
                        // keep their defaults.
                        string[] array2 = array[1].Split(new string[1] { "<>" }, StringSplitOptions.None);
                        foreach (string text in array2)
                        {
                            Divisions item2 = new Divisions();
                            item2.Split(text);
                            players.Add(item2);
                        }
                    }
                    if (array[0].Contains("enemys"))
                    {
                        string[] array3 = array[1].Split(new string[1] { "<>" }, StringSplitOptions.None);
                        foreach (string text2 in array3)
                        {
                            Divisions item3 = new Divisions();
                            item3.Split(text2);
                            enemys.Add(item3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One division row, converted by Join and Split to and from name/damage/percent/hp/icons,
        /// with the icons joined by ';'.
        /// </summary>
        public class Divisions
        {
            public string name;
            public int damage;
            public float percent;
            public int hp;
            public List<string> icon;

            public Divisions()
            {
                // icon starts from DataSetDef.SetInitialize(6, ""), so Join always has icon text
                // to write; Split replaces it with however many ';' pieces the text holds.
                icon = DataSetDef.SetInitialize(6, "");
            }

            public string Join()
            {
                // Example: name A, damage 120, percent 0.5, hp 30 and icons x and y give
                // "A/120/0.5/30/x;y". percent is formatted with the current culture here.
                return $"{name}/{damage}/{percent}/{hp}/{string.Join(";", icon.ToArray())}";
            }

            public void Split(string txt)
            {
                // The position of a piece decides its field, so a name containing '/' shifts every
                // later field by one.
                string[] array = txt.Split('/', StringSplitOptions.None);
                for (int i = 0; i < array.Length; i++)
                {
                    switch (i)
                    {
                        // Pieces after the fifth are ignored, and fewer pieces leave the later
                        // fields unchanged.
                        default:
                            continue;
                        case 0:
                            name = array[i];
                            break;
                        case 1:
                            damage = int.Parse(array[i]);
                            break;
                        case 2:
                            // float.Parse uses the current culture, matching the formatting in
                            // Join when both run under the same culture.
                            percent = float.Parse(array[i]);
                            break;
                        case 3:
                            hp = int.Parse(array[i]);
                            break;
                        case 4:
                            icon = array[i].Split(';', StringSplitOptions.None).ToList();
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds one treasure entry: id and name are kept as text, and count goes through int.Parse.
    /// </summary>
    public class FinalResultTreasureCode : OptionDecoder
    {
        public string id;

        public string name;

        public int count;

        public FinalResultTreasureCode()
        {
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("finalTreasure");
            _options.Add("id=" + id);
            _options.Add("name=" + name);
            _options.Add("count=" + count.ToString());
            return Save(_options.ToArray());
        }

        /// <summary>
        /// A0047 finalTreasure
        /// </summary>
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (string item in _options)
            {
                if (item == null) continue;
                string[] a = item.Split('=', StringSplitOptions.None);
                // The "id" test runs first, so any key that contains "id" is read as the id.
                if (a[0].Contains("id")) id = a[1];
                else if (a[0].Contains("name")) name = a[1];
                else if (a[0].Contains("count")) count = int.Parse(a[1]);
            }
        }
    }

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

        public List<int> rewards;

        public string items;

        public MissionClearCode()
        {
            // Decode writes rewards by index, so it starts from DataSetDef.SetInitialize(4, 0),
            // and a tag with more pieces than slots throws.
            rewards = DataSetDef.SetInitialize(4, 0);
        }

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
            _options.Add("rewards=" + string.Join("/", rewards.ConvertAll<string>(a => a.ToString()).ToArray()));
            // items is written only when IsEmpty() reports it non-empty, and Decode leaves items
            // unchanged when the entry is missing.
            if (!items.IsEmpty())
            {
                _options.Add("items=" + items);
            }
            return Save(_options.ToArray());
        }

        /// <summary>
        /// A0058 createMissionClear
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
                string[] array = item.Split('=', StringSplitOptions.None);
                if (array[0].Contains("name"))
                {
                    name = array[1];
                }
                else if (array[0].Contains("scenery"))
                {
                    scenery = array[1];
                }
                else if (array[0].Contains("difficulty"))
                {
                    difficulty = array[1];
                }
                else if (array[0].Contains("berserk"))
                {
                    berserk = int.Parse(array[1]);
                }
                else if (array[0].Contains("turn"))
                {
                    turn = int.Parse(array[1]);
                }
                else if (array[0].Contains("clash"))
                {
                    clash = int.Parse(array[1]);
                }
                else if (array[0].Contains("occupation"))
                {
                    occupation = int.Parse(array[1]);
                }
                else if (array[0].Contains("maxBase"))
                {
                    maxBase = int.Parse(array[1]);
                }
                else if (array[0].Contains("wins"))
                {
                    wins = int.Parse(array[1]);
                }
                else if (array[0].Contains("Lose"))
                {
                    // Contains is case-sensitive, so "Lose" must keep its capital L in both Encode
                    // and Decode.
                    Lose = int.Parse(array[1]);
                }
                else if (array[0].Contains("score"))
                {
                    score = int.Parse(array[1]);
                }
                else if (array[0].Contains("rate"))
                {
                    rate = array[1];
                }
                else if (array[0].Contains("evaluation"))
                {
                    evaluation = array[1];
                }
                else
                {
                    if (array[0].Contains("rewards"))
                    {
                        string[] array2 = array[1].Split('/', StringSplitOptions.None);
                        for (int j = 0; j < array2.Length; j++)
                        {
                            // If the tag has fewer pieces than slots, the remaining slots of
                            // rewards keep their earlier values.
                            rewards[j] = int.Parse(array2[j]);
                        }
                    }
                    if (array[0].Contains("items"))
                    {
                        items = array[1];
                    }
                }
            }
        }
    }
}
