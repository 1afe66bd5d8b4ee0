/*
 * Converts one unit-update record between its public fields and an option tag that begins with
 * "diviUpdate". Encode clears the inherited _options list, appends one key=value entry per field
 * and returns Save of them. Decode runs Load, then reads each non-null entry of _options, splits
 * it at '=' and picks the field by a substring test on the key. List values are '/'-separated, and
 * each HP entry packs three integers joined by ':'.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem_DORREZO
{
    public class DiviUpdateCode : OptionDecoder
    {
        /// <summary>
        /// 敵味方の座標
        /// </summary>
        public List<int> locate;

        /// <summary>
        /// 攻撃側:１ or 防御側:０
        /// </summary>
        public int division;

        /// <summary>
        /// HPの割合
        /// </summary>
        public List<HP> hp;

        /// <summary>
        /// 回復値
        /// </summary>
        public List<HP> recovery;

        /// <summary>
        /// 攻撃値
        /// </summary>
        public int att;

        /// <summary>
        /// 防御値
        /// </summary>
        public List<int> def;

        /// <summary>
        /// ステータス
        /// </summary>
        public List<int> status;

        /// <summary>
        /// カットイン表示
        /// </summary>
        public bool cutin;

        /// <summary>
        /// 生存時にYes
        /// </summary>	
        public List<string> life;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DiviUpdateCode()
        {
            // hp and life start from DataSetDef.SetInitialize with six slots and status with four,
            // because Decode assigns into them by index instead of adding; a tag with more pieces
            // than slots throws when indexed.
            hp = DataSetDef.SetInitialize(6, new HP());
            locate = new List<int>();
            recovery = new List<HP>();
            status = DataSetDef.SetInitialize(4, 0);
            def = new List<int>();
            // -1 marks "no attack value": Encode then leaves att out, and Decode keeps -1 when the
            // tag has no att entry.
            att = -1;
            life = DataSetDef.SetInitialize(6, "");
        }

        /// <summary>
        /// タグの作成
        /// </summary>
        public string Encode()
        {
            _options.Clear();
            _options.Add("diviUpdate");
            // Example: locate [3, 5] becomes "locate=3/5"; an empty list still writes "locate=",
            // and Decode skips the empty piece.
            _options.Add(string.Format("locate={0}", string.Join("/", locate.ConvertAll<string>(a => a.ToString()).ToArray())));
            _options.Add(string.Format("division={0}", division));
            _options.Add(string.Format("hp={0}", string.Join("/", hp.ConvertAll<string>(a => a.Join()).ToArray())));
            // recovery, cutin, att and def are written only when they hold something, so Decode
            // has to treat a missing entry as the default.
            if (recovery.Count > 0)
            {
                _options.Add(string.Format("recovery={0}", string.Join("/", recovery.ConvertAll<string>(a => a.Join()).ToArray())));
            }
            _options.Add(string.Format("status={0}", string.Join("/", status.ConvertAll<string>(a => a.ToString()).ToArray())));
            if (cutin)
            {
                _options.Add("cutin");
            }
            if (att > -1)
            {
                _options.Add("att=" + att.ToString());
            }
            if (def.Count > 0)
            {
                _options.Add("def=" + string.Join("/", def.ConvertAll<string>(a => a.ToString()).ToArray()));
            }
            // life entries are joined as they are, so they must not contain '/', which Decode
            // splits on.
            _options.Add(string.Format("life={0}", string.Join("/", life.ToArray())));
            return Save(_options.ToArray());
        }

        /// <summary>
        /// A0047 diviUpdate 動作関連
        /// </summary>
        public void Decode(string[] _tag)
        {
            Load(_tag);
            // cutin is a flag that is written only when true, so it is cleared first and set again
            // only if a cutin entry appears.
            cutin = false;
            foreach (string item in _options)
            {
                if (item == null)
                {
                    continue;
                }
                // An entry without '=' such as "cutin" gives a one-element array, and only the
                // cutin branch handles it without reading array[1].
                string[] array = item.Split('=', StringSplitOptions.None);
                // Keys are matched with Contains, not equality, so the first branch whose word
                // appears in the key wins; a new key must not contain the word of an earlier
                // branch.
                if (array[0].Contains("locate"))
                {
                    string[] array2 = array[1].Split('/', StringSplitOptions.None);
                    foreach (string text in array2)
                    {
                        if (!text.IsEmpty())
                        {
                            // Values are appended without clearing, so decoding into an object
                            // that was used before extends the earlier list.
                            locate.Add(int.Parse(text));
                        }
                    }
                }
                else if (array[0].Contains("division"))
                {
                    division = int.Parse(array[1]);
                }
                else if (array[0].Contains("hp"))
                {
                    string[] array3 = array[1].Split('/', StringSplitOptions.None);
                    for (int j = 0; j < array3.Length; j++)
                    {
                        HP hP = new HP();
                        // Example: the piece "2:30:60" gives loc 2, now 30 and max 60.
                        hP.Split(array3[j]);
                        hp[j] = hP;
                    }
                }
                else if (array[0].Contains("recovery"))
                {
                    string[] array4 = array[1].Split('/', StringSplitOptions.None);
                    foreach (string text2 in array4)
                    {
                        HP hP2 = new HP();
                        hP2.Split(text2);
                        // recovery is appended to in the same way as locate.
                        recovery.Add(hP2);
                    }
                }
                else if (array[0].Contains("status"))
                {
                    string[] array5 = array[1].Split('/', StringSplitOptions.None);
                    for (int k = 0; k < array5.Length; k++)
                    {
                        status[k] = int.Parse(array5[k]);
                    }
                }
                else if (array[0].Contains("cutin"))
                {
                    cutin = true;
                }
                else if (array[0].Contains("att"))
                {
                    att = int.Parse(array[1]);
                }
                else if (array[0].Contains("def"))
                {
                    string[] array6 = array[1].Split('/', StringSplitOptions.None);
                    foreach (string text3 in array6)
                    {
                        // Every piece is parsed, so an empty "def=" would throw; Encode never
                        // writes one because def is written only when it has entries.
                        def.Add(int.Parse(text3));
                    }
                }
                else if (array[0].Contains("life"))
                {
                    string[] array7 = array[1].Split('/', StringSplitOptions.None);
                    // The loop runs over life.Count, so the tag must carry at least that many
                    // '/'-separated pieces.
                    for (int k = 0; k < life.Count; k++)
                    {
                        life[k] = array7[k];
                    }
                }
            }
        }

        /// <summary>
        /// HP情報
        /// </summary>
        public class HP
        {
            /// <summary>
            /// loc, now and max travel together as one "loc:now:max" piece, and Join and Split
            /// convert between the two forms.
            /// </summary>
            public int loc;

            public int now;

            public int max;

            /// <summary>
            /// Example: now 30 and max 60 give 0.5; a default HP with max 0 gives NaN from the
            /// float division 0/0.
            /// </summary>
            public float GetHpPer => (float)now / (float)max;

            public HP()
            {
                // loc -1 with now and max at 0 is the state of an entry that Decode has not
                // filled.
                loc = -1;
                now = 0;
                max = 0;
            }

            public string Join()
            {
                return loc + ":" + now + ":" + max;
            }

            public void Split(string s)
            {
                // Split needs at least three ':'-separated integers; fewer parts or non-numeric
                // text throws.
                string[] array = s.Split(':', StringSplitOptions.None);
                loc = int.Parse(array[0]);
                now = int.Parse(array[1]);
                max = int.Parse(array[2]);
            }
        }
    }
}
