/*
 * Turns battle editor settings into space-separated tag text and reads them back. Each subclass's
 * Encode clears _options, adds its kind word, then key=value entries or bare flag words, and hands
 * them to Save, which joins them with single spaces. Decode receives the text already split into
 * an array: Load keeps element 0 as _tagCode and appends the rest to _options. Each entry is then
 * split on '=' and matched by substring against key names in a fixed order. List values travel
 * inside one entry joined by '/'. Encode and Decode share the _options list, so its contents
 * reflect whichever ran last.
 */
using System.Collections.Generic;
using CoreSystem.Expander;
using UnityEngine;

namespace BattleSystem.GEARSofDRAGOON3
{
    /// <summary>
    /// 文章編集のデータ処理用
    /// </summary>
    public abstract class OptionDecoder
    {
        /// <summary> ユニークタグ </summary>
        protected string _tagCode;
        /// <summary> オプションデータリスト </summary>
        protected List<string> _options;

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected OptionDecoder()
        {
            // _options is created once here and reused: Encode clears it, while Load only appends
            // to it.
            _options = new List<string>();
        }

        #endregion Constructor

        #region Method

        /// <summary>
        /// ユニークタグの取得
        /// </summary>
        /// <param name="tag">タグ編集データ</param>
        protected void Load(string[] tag)
        {
            // Element 0 is the kind word, such as "field". It is kept out of _options, so the key
            // matching in Decode only sees the entries after it.
            _tagCode = tag[0];
            for (int i = 1; i < tag.Length; i++)
            {
                _options.Add(tag[i]);
            }
        }

        /// <summary>
        /// ユニークタグの配置
        /// </summary>
        /// <param name="tag">タグ編集データ</param>
        /// <returns>すべてをまとめたデータ</returns>
        protected string Save(string[] tag)
        {
            // Joins with single spaces, e.g. ["SpecialGauge", "side=1", "limit"] becomes
            // "SpecialGauge side=1 limit".
            string text = string.Join(" ", tag);
            CDebug.Logx(CDEnum.BTL, "Tag Encoded [ " + text + " ]");
            return text;
        }

        #endregion Method
    }

    /// <summary>
    /// 登録データ
    /// </summary>
    public class RegisterCode : OptionDecoder
    {
        public string name;
        public int time;
        public string scene;
        public int point;
        public string music;
        public string voice;
        public string sound;
        public int camera;
        public int flag;
        public int sky;
        /// <summary>
        /// Gauge lists travel as one '/'-joined entry; for example, values 1 and 0.5 are written
        /// gaugeP=1/0.5.
        /// </summary>
        public List<float> gaugeP;
        public List<float> gaugeE;

        /// <summary>
        /// The lists are created here because Decode appends to them rather than replacing them.
        /// </summary>
        public RegisterCode()
        {
            gaugeP = new List<float>();
            gaugeE = new List<float>();
        }

        public string Encode()
        {
            // Clearing first drops entries left by Load or an earlier Encode, so the output holds
            // exactly this object's current values.
            _options.Clear();
            // The kind word goes first, so when the text is decoded, Load takes it as the tag
            // code.
            _options.Add("register");
            _options.Add($"name={name}");
            _options.Add($"time={time}");
            _options.Add($"scene={scene}");
            _options.Add($"point={point}");
            _options.Add($"music={music}");
            _options.Add($"voice={voice}");
            _options.Add($"sound={sound}");
            _options.Add($"camera={camera}");
            _options.Add($"flag={flag}");
            _options.Add($"sky={sky}");
            // Each float goes through ToString, and the results are joined with '/'.
            _options.Add($"gaugeP={string.Join("/", gaugeP.ConvertAll((a) => a.ToString()).ToArray())}");
            _options.Add($"gaugeE={string.Join("/", gaugeE.ConvertAll((a) => a.ToString()).ToArray())}");
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            // Entries are tested with Contains in the order below, and the first key name found
            // inside the entry wins; gaugeP and gaugeE contain none of the earlier names, so they
            // reach their own branches.
            Load(_tag);
            foreach (var t in _options)
            {
                if (t == null)
                {
                    continue;
                }

                // Splitting on '=' gives [key, value]. A bare word gives a one-element array, and
                // every branch here reads tag[1], so each entry needs a value part.
                string[] tag = t.Split('=');
                if (tag[0].Contains("name"))
                {
                    name = tag[1];
                }
                else if (tag[0].Contains("time"))
                {
                    // int.Parse throws on a non-numeric value, which stops Decode partway with the
                    // earlier fields already set.
                    time = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("scene"))
                {
                    scene = tag[1];
                    CDebug.Logx(CDEnum.BTL, scene);
                }
                else if (tag[0].Contains("point"))
                {
                    point = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("music"))
                {
                    music = tag[1];
                }
                else if (tag[0].Contains("voice"))
                {
                    voice = tag[1];
                }
                else if (tag[0].Contains("sound"))
                {
                    sound = tag[1];
                }
                else if (tag[0].Contains("camera"))
                {
                    camera = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("flag"))
                {
                    flag = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("sky"))
                {
                    sky = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("gaugeP"))
                {
                    // Values are appended to gaugeP, so decoding into an instance that already
                    // holds values extends that list instead of replacing it.
                    string[] gaugeP1 = tag[1].Split('/');

                    foreach (var gaugeP2 in gaugeP1)
                    {
                        gaugeP.Add(float.Parse(gaugeP2));
                    }
                }
                else if (tag[0].Contains("gaugeE"))
                {
                    string[] gaugeE1 = tag[1].Split('/');

                    foreach (var gaugeE2 in gaugeE1)
                    {
                        gaugeE.Add(float.Parse(gaugeE2));
                    }
                }
            }
        }
    }

    /// <summary>
    /// スプライト編集データ
    /// </summary>
    public class SpriteCode : OptionDecoder
    {
        public int num;
        public int spawn;
        public int index;
        public string name;
        public string image;
        public string icon;
        public int hits;
        public string particle;
        public string sound;
        public int size;
        /// <summary>
        /// marker, enable and isReinforcement are written only when true, as bare words with no
        /// '='.
        /// </summary>
        public bool marker;
        public List<string> ailment;
        public bool enable;
        public bool isReinforcement;

        public SpriteCode()
        {
            ailment = new List<string>();
        }

        /// <summary>
        /// スプライト編集データの保存
        /// </summary>
        /// <returns>データ</returns>
        public string Encode()
        {
            _options.Clear();
            _options.Add("sprite");
            _options.Add($"num={num}");
            _options.Add($"spawn={spawn}");
            _options.Add($"index={index}");
            _options.Add($"name={name}");
            // Image and particle values get fixed path prefixes on the way out, while Decode
            // stores what it reads unchanged. For example, image "x" encodes as image=enemys/bm_x
            // and decodes to image = "enemys/bm_x".
            _options.Add($"image=enemys/bm_{image}");
            _options.Add($"hits={hits}");
            _options.Add($"sound={sound}");
            _options.Add($"size={size}");

            // particle and ailment entries are left out when empty, so decoding that text leaves
            // those fields at their current values.
            if (!particle.IsEmpty())
            {
                _options.Add($"particle=fx/{particle}");
            }

            if (ailment.Count > 0)
            {
                // Ailment names are joined with '/', e.g. ["a","b"] gives ailment=a/b.
                _options.Add($"ailment={string.Join("/", ailment.ToArray())}");
            }

            if (marker)
            {
                _options.Add("marker");
            }

            if (enable)
            {
                _options.Add("enable");
            }

            if (isReinforcement)
            {
                _options.Add("isReinforcement");
            }

            return Save(_options.ToArray());
        }

        /// <summary>
        /// オプションデータからスプライト編集データを取得
        /// </summary>
        /// <param name="_tag">オプションデータ</param>
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (var t in _options)
            {
                if (t == null)
                {
                    continue;
                }

                string[] tag = t.Split('=');
                // Matching is by substring in this order, and the first branch whose name appears
                // in the key is taken.
                if (tag[0].Contains("num"))
                {
                    num = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("spawn"))
                {
                    spawn = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("index"))
                {
                    index = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("name"))
                {
                    name = tag[1];
                }
                else if (tag[0].Contains("image"))
                {
                    image = tag[1];
                }
                else if (tag[0].Contains("icon"))
                {
                    icon = tag[1];
                }
                else if (tag[0].Contains("hits"))
                {
                    hits = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("particle"))
                {
                    particle = tag[1];
                }
                else if (tag[0].Contains("sound"))
                {
                    sound = tag[1];
                }
                else if (tag[0].Contains("size"))
                {
                    size = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("ailment"))
                {
                    // Each '/'-separated name is appended to ailment as text, without parsing.
                    string[] ailments = tag[1].Split('/');

                    foreach (var col in ailments)
                    {
                        ailment.Add(col);
                    }
                }
                else if (tag[0].Contains("marker"))
                {
                    // Only the presence of the word matters: any value after '=' is ignored, and
                    // no entry can set the flag back to false.
                    marker = true;
                }
                else if (tag[0].Contains("enable"))
                {
                    enable = true;
                }
                else if (tag[0].Contains("isReinforcement"))
                {
                    isReinforcement = true;
                }
            }
        }
    }

    /// <summary>
    /// 戦場編集データ
    /// </summary>
    public class FieldCode : OptionDecoder
    {
        public List<int> round;
        public int week;
        public int time;
        public bool cutin;
        public List<string> pPanels;
        public List<string> ePanels;

        public FieldCode()
        {
            // round, pPanels and ePanels start empty because Decode appends to them.
            round = new List<int>();
            cutin = false;
            pPanels = new List<string>();
            ePanels = new List<string>();
        }

        /// <summary>
        /// 戦場編集データの保存
        /// </summary>
        /// <returns>データ</returns>
        public string Encode()
        {
            _options.Clear();
            _options.Add("field");
            // Only round[0] and round[1] are written, as round=a/b, so round needs at least two
            // elements or the indexer throws.
            _options.Add($"round={round[0]}/{round[1]}");
            _options.Add($"week={week}");
            _options.Add($"time={time}");
            // cutin is written only when true, so text without it decodes to the constructor's
            // false.
            if (cutin)
            {
                _options.Add("cutin");
            }

            if (pPanels.Count > 0)
            {
                // ConvertAll with an identity lambda makes a new list of the same strings, which
                // is then joined with '/'.
                _options.Add($"pPanels={string.Join("/", pPanels.ConvertAll((a) => a).ToArray())}");
            }

            if (ePanels.Count > 0)
            {
                _options.Add($"ePanels={string.Join("/", ePanels.ConvertAll((a) => a).ToArray())}");
            }
            return Save(_options.ToArray());
        }

        /// <summary>
        /// オプションデータから戦場編集データを作成
        /// </summary>
        /// <param name="_tag">オプションデータ</param>
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (var t in _options)
            {
                if (t == null)
                {
                    continue;
                }

                string[] tag = t.Split('=');
                if (tag[0].Contains("round"))
                {
                    // Every '/'-separated number is appended, so round=1/3 adds 1 then 3, and
                    // round[0] and round[1] line up with what Encode wrote.
                    string[] rounds = tag[1].Split('/');

                    foreach (var col in rounds)
                    {
                        round.Add(int.Parse(col));
                    }
                }
                else if (tag[0].Contains("week"))
                {
                    week = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("time"))
                {
                    time = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("cutin"))
                {
                    cutin = true;
                }
                else if (tag[0].Contains("ePanels"))
                {
                    // This branch is tested before the generic panels test below, because
                    // "ePanels" also contains "Panels" and would otherwise be filed under pPanels.
                    string[] panels = tag[1].Split('/');

                    foreach (var col in panels)
                    {
                        ePanels.Add(col);
                    }
                }
                else if (tag[0].Contains("panels") || tag[0].Contains("Panels"))
                {
                    // Any other key containing "panels" or "Panels" fills pPanels, including the
                    // pPanels key that Encode writes.
                    string[] panels = tag[1].Split('/');

                    foreach (var col in panels)
                    {
                        pPanels.Add(col);
                    }
                }
            }
        }
    }

    /// <summary>
    /// アシストカットイン編集データ
    /// </summary>
    public class AssaultCutinCode : OptionDecoder
    {
        public string id;
        public List<string> image;
        public List<string> voice;

        public AssaultCutinCode()
        {
            image = new List<string>();
            voice = new List<string>();
        }

        /// <summary>
        /// アシストカットイン編集データの保存
        /// </summary>
        /// <returns>データ</returns>
        public string Encode()
        {
            _options.Clear();
            _options.Add("assault");
            // id is always written, even when empty; image and voice are written only when their
            // lists have items.
            _options.Add($"id={id}");
            if (image.Count > 0)
            {
                _options.Add($"image={string.Join("/", image.ConvertAll((a) => a).ToArray())}");
            }

            if (voice.Count > 0)
            {
                _options.Add($"voice={string.Join("/", voice.ConvertAll((a) => a).ToArray())}");
            }
            return Save(_options.ToArray());
        }

        /// <summary>
        /// オプションデータからアシストカットイン編集データを取得
        /// </summary>
        /// <param name="_tag">オプションデータ</param>
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (var t in _options)
            {
                if (t == null)
                {
                    continue;
                }

                string[] tag = t.Split('=');
                // Keys are matched by substring, checked in the order id, image, voice.
                if (tag[0].Contains("id"))
                {
                    id = tag[1];
                }
                else if (tag[0].Contains("image"))
                {
                    string[] images = tag[1].Split('/');

                    foreach (var col in images)
                    {
                        image.Add(col);
                    }
                }
                else if (tag[0].Contains("voice"))
                {
                    string[] voices = tag[1].Split('/');

                    foreach (var col in voices)
                    {
                        voice.Add(col);
                    }
                }
            }
        }
    }

    /// <summary>
    /// スペシャルゲージ編集データ
    /// </summary>
    public class SpecialCode : OptionDecoder
    {
        public string index;
        public int side;
        public List<float> sp;
        public bool limit;

        public SpecialCode()
        {
            sp = new List<float>();
        }

        public SpecialCode(SpecialCode dat)
        {
            // The base constructor has already created _options, and Set fills sp from dat.
            Set(dat);
        }

        public void Set(SpecialCode dat)
        {
            // Only sp is taken from dat, and it is assigned by reference, so both objects then
            // share one list; index, side and limit keep their defaults.
            sp = dat.sp;
        }

        /// <summary>
        /// スペシャルゲージ編集データの保存
        /// </summary>
        /// <returns>データ</returns>
        public string Encode()
        {
            _options.Clear();
            // The kind word here is "SpecialGauge" and the list key is "special", which Decode
            // matches with Contains("special").
            _options.Add("SpecialGauge");
            _options.Add($"side={side}");
            if (sp.Count > 0)
            {
                // For example, sp values 0.5 and 1 are written special=0.5/1.
                _options.Add($"special={string.Join("/", sp.ConvertAll((a) => a.ToString()).ToArray())}");
            }

            if (limit)
            {
                _options.Add("limit");
            }
            return Save(_options.ToArray());
        }

        /// <summary>
        /// オプションデータからスペシャルゲージ編集データを取得
        /// </summary>
        /// <param name="_tag">オプションデータ</param>
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (var t in _options)
            {
                if (t == null)
                {
                    continue;
                }

                string[] tag = t.Split('=');
                // Branches are tried in the order index, side, special, limit; limit is a bare
                // word, and only its presence sets the flag.
                if (tag[0].Contains("index"))
                {
                    index = tag[1];
                }
                else if (tag[0].Contains("side"))
                {
                    side = int.Parse(tag[1]);
                }
                else if (tag[0].Contains("special"))
                {
                    string[] sps = tag[1].Split('/');

                    foreach (var col in sps)
                    {
                        // Each '/'-separated part is parsed and appended, and an empty or
                        // non-numeric part makes float.Parse throw.
                        sp.Add(float.Parse(col));
                    }
                }
                else if (tag[0].Contains("limit"))
                {
                    limit = true;
                }
            }
        }
    }
}
