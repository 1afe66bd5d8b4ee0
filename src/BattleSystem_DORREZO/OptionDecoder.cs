/*
 * Converts tag data to and from space-separated strings, where the first word is the tag name and
 * each later word is an option, usually key=value. OptionDecoder splits an already tokenised tag
 * into name and options and joins options back into a string. Each subclass clears and fills
 * _options in Encode and reads them back in Decode. Decode picks a field by checking whether the
 * key contains a word, in a fixed order, and parses numbers with int.Parse, so a malformed number
 * throws. Lists and the dictionary are added to, not replaced, so decoding into a used instance
 * accumulates values.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem_DORREZO
{
    /// <summary>
    /// <para>オプションを変更する際にご自身のクラスに継承してください。</para>
    /// </summary>    
    public abstract class OptionDecoder
    {
        /// <summary>タグヘッダー</summary>
        protected string _tagCode;
        /// <summary>オプション</summary>
        protected List<string> _options;

        /// <summary>
        /// オプションの配列を初期化する。
        /// </summary>
        protected OptionDecoder()
        {
            _options = new List<string>();
        }
        /// <summary>
        /// タグを読み込み、ヘッダーとオプションに分ける。
        /// </summary>
        /// <param name="tag">タグ情報</param>
        protected void Load(string[] tag)
        {
            // Options are appended without clearing, so a second Load on the same object keeps the
            // options of the first call.
            _tagCode = tag[0];
            for (int i = 1; i < tag.Length; i++)
            {
                _options.Add(tag[i]);
            }
        }

        /// <summary>
        /// タグを空白区切りの文字列にする。
        /// </summary>
        /// <param name="tag">タグ情報</param>
        /// <returns>タグ文字列</returns>
        protected string Save(string[] tag)
        {
            // For example, {regist, arena=A, time=3} becomes "regist arena=A time=3".
            string tagCode = string.Join(" ", tag);
            Debug.Log("Tag Encoded [ " + tagCode + " ]");
            return tagCode;
        }
    }
    /// <summary>
    /// Encodes and decodes the regist tag; the surprise and ground options are written only when
    /// they have entries.
    /// </summary>
    public class RegistCode : OptionDecoder
    {
        public string arena;
        public int time;
        public List<int> surprise;
        public string scenery;
        public string music;
        public string voice;
        /// <summary>
        /// Encoded as ground=key;value/key;value.
        /// </summary>
        public Dictionary<string, int> ground;
        public string sound;

        public RegistCode()
        {
            surprise = new List<int>();
            ground = new Dictionary<string, int>();
        }
        public string Encode()
        {
            // Clearing first lets Encode be called repeatedly; the first entry is the tag name,
            // which Save puts at the front.
            _options.Clear();
            _options.Add("regist");
            _options.Add(string.Format("arena={0}", arena));
            _options.Add(string.Format("time={0}", time));
            if (surprise.Count > 0)
            {
                // Joins the numbers with '/', so 1, 4 and 9 become surprise=1/4/9.
                _options.Add(string.Format("surprise={0}", string.Join("/", surprise.ConvertAll(a => a.ToString()).ToArray())));
            }
            _options.Add(string.Format("scenery={0}", scenery));
            _options.Add(string.Format("music={0}", music));
            _options.Add(string.Format("voice={0}", voice));
            string header = "ground=";
            List<string> groundStr = new List<string>();
            // Dictionary order decides the option order; {a:2, b:5} gives ground=a;2/b;5.
            foreach(var bb in ground)
            {
                groundStr.Add(bb.Key + ";" + bb.Value.ToString());
            }
            if (groundStr.Count > 0)
            {
                _options.Add(string.Format("{0}{1}", header, string.Join("/", groundStr.ToArray())));   
            }

            _options.Add(string.Format("sound={0}", sound));

            return Save(_options.ToArray());
        }
        /// <summary>
        /// Expects the tag already split into words, with the tag name first.
        /// </summary>
        public void Decode(string[] _tag)
        {
            Load(_tag);

            foreach (var a in _options)
            {
                if (a == null) continue;

                // Only the part after the first '=' and before any second '=' is kept as the
                // value.
                string[] opt = a.Split('=');

                // Substring match: the first branch whose word occurs in the key wins, so the
                // branch order matters whenever a key contains another key's word.
                if (opt[0].Contains("arena"))
                {
                    arena = opt[1];
                }
                else if (opt[0].Contains("time"))
                {
                    time = int.Parse(opt[1]);
                }
                else if (opt[0].Contains("surprise"))
                {
                    // Every part must parse as an int, so an empty value throws.
                    var divs = opt[1].Split('/');
                    foreach (var div in divs)
                    {
                        surprise.Add(int.Parse(div));
                    }
                }
                else if (opt[0].Contains("scenery"))
                {
                    scenery = opt[1];
                }
                else if (opt[0].Contains("music"))
                {
                    music = opt[1];
                }
                else if (opt[0].Contains("sound"))
                {
                    sound = opt[1];
                }
                else if (opt[0].Contains("voice"))
                {
                    voice = opt[1];
                }
                else if (opt[0].Contains("ground")){
                    var group = opt[1].Split('/');
                    List<string> gr = new List<string>();
                    gr.AddRange(group);
                    foreach (var gss in gr)
                    {
                        var _g = gss.Split(';');
                        // Dictionary.Add throws if the same ground key appears twice.
                        ground.Add(_g[0], int.Parse(_g[1]));
                    }
                }
            }
        }
    }
    /// <summary>
    /// Encodes and decodes the make tag for one unit.
    /// </summary>
    public class UnitSpriteCode : OptionDecoder 
    {
        public int dominion;
        public int num;
        public int index;
        public string name;
        public int legion;
        public string image;
        public string icon;
        public string particle;
        public string sound;
        public List<int> hp;
        public bool leader;
        public List<int> status;
        public string scenery;
        public int job;
        public List<int> divine;
        public List<string> ailment;
        public bool remake;
        public bool enable;
        public UnitSpriteCode()
        {
            ailment = new List<string>();
            status = new List<int>();
            hp = new List<int>();
            divine = new List<int>();
            remake = false;
        }
        public string Encode()
        {
			_options.Clear();
            // The tag name comes first, and the flags leader, enable and remake follow as bare
            // words.
            _options.Add("make");
            _options.Add(string.Format("name={0}", name));
            _options.Add(string.Format("dominion={0}", dominion));
            _options.Add(string.Format("num={0}", num));
            _options.Add(string.Format("index={0}", index));
            _options.Add(string.Format("legion={0}", legion));
            // image feeds the image, icon and scenery values through fixed path patterns, so image
            // 12 gives image=unitresource@bfs12:bf12; Encode doesn't read the icon and scenery
            // fields.
            _options.Add(string.Format("image=unitresource@bfs{0}:bf{0}", image));
            _options.Add(string.Format("icon=unitresource@bfs{0}:ic{0}", image));
			_options.Add(string.Format("particle={0}", particle));
            _options.Add(string.Format("sound={0}", sound));
            _options.Add(string.Format("scenery=unitresource@bfs{0}:uw{0}", image));
            // ailment is written only when it has entries, while hp, status and divine are always
            // written, possibly with an empty value.
            if (ailment.Count > 0)
            {
                _options.Add(string.Format("ailment={0}", string.Join("/", ailment.ToArray())));
            }
            _options.Add(string.Format("hp={0}", string.Join("/", hp.ConvertAll(a => a.ToString()).ToArray())));
            _options.Add(string.Format("status={0}", string.Join("/", status.ConvertAll(a => a.ToString()).ToArray())));
            _options.Add(string.Format("job={0}", job));
            _options.Add(string.Format("divine={0}", string.Join("/", divine.ConvertAll(a => a.ToString()).ToArray())));
            if (leader)
            {
                _options.Add("leader");
            }
            if (enable)
            {
                _options.Add("enable");
            }
            if (remake)
            {
                _options.Add("remake");
            }
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);

            foreach (var a in _options)
            {
                if (a == null) continue;

                string[] opt = a.Split('=');

                if (opt[0].Contains("dominion"))
                {
                    dominion = int.Parse(opt[1]);
                }
                else if (opt[0].Contains("num"))
                {
                    num = int.Parse(opt[1]);
                }
                else if (opt[0].Contains("index"))
                {
                    index = int.Parse(opt[1]);
                }
                else if (opt[0].Contains("name"))
                {
                    name = opt[1];
                }
                else if (opt[0].Contains("legion"))
                {
                    legion = int.Parse(opt[1]);
                }
                else if (opt[0].Contains("image"))
                {
                    image = opt[1];
                }
                else if (opt[0].Contains("icon"))
                {
                    icon = opt[1];
                }
                else if (opt[0].Contains("particle"))
                {
                    particle = opt[1];
                }
                else if (opt[0].Contains("sound"))
                {
                    sound = opt[1];
                }
                else if (opt[0].Contains("scenery"))
                {
                    scenery = opt[1];
                }
                else if (opt[0].Contains("job"))
                {
                    job = int.Parse(opt[1]);
                }
                else if (opt[0].Contains("divine"))
                {
                    // Empty entries are removed, so "divine=" decodes to no values instead of
                    // throwing.
                    var divss = opt[1].Split(new[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (var div in divss)
                    {
                        divine.Add(int.Parse(div));
                    }
                }
                else if (opt[0].Contains("hp"))
                {
                    var divss = opt[1].Split(new[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (var div in divss)
                    {
                        hp.Add(int.Parse(div));
                    }
                }
                else if (opt[0].Contains("status"))
                {
                    var divss = opt[1].Split(new[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (var div in divss)
                    {
                        status.Add(int.Parse(div));
                    }
                }
                else if (opt[0].Contains("ailment"))
                {
                    // A plain split turns "ailment=a/b" into two entries; an empty value would
                    // give one empty string, which Encode avoids by omitting an empty list.
                    var divss = opt[1].Split('/');
                    foreach (var div in divss)
                    {
                        ailment.Add(div);
                    }
                }
                else if (opt[0].Contains("leader"))
                {
                    // Bare-word flags have no '=', so only their presence is checked, and decoding
                    // can only set them to true.
                    leader = true;
                }
                else if (opt[0].Contains("enable"))
                {
                    enable = true;
                }
                else if (opt[0].Contains("remake"))
                {
                    remake = true;
                }
            }
        }
    }
    /// <summary>
    /// Encodes and decodes the diviPlate tag; every field is always written, for example "diviPlate
    /// dominion=1 legion=2 name=X tactical=T level=3".
    /// </summary>
    public class DiviPlateCode : OptionDecoder
    {
        public int dominion;
        public int legion;
        public string name;
        public string tactical;
        public int level;
        public DiviPlateCode()
        {
        }
        public string Encode()
        {
			_options.Clear();
            _options.Add("diviPlate");
            _options.Add(string.Format("dominion={0}", dominion));
            _options.Add(string.Format("legion={0}", legion));
            _options.Add(string.Format("name={0}", name));
            _options.Add(string.Format("tactical={0}", tactical));
            _options.Add(string.Format("level={0}", level));
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);

            foreach (var a in _options)
            {
                if (a == null) continue;

                string[] opt = a.Split('=');

                // name is matched before legion and tactical, which matters only for a key that
                // contains more than one of these words.
                if (opt[0].Contains("dominion"))
                {
                    dominion = int.Parse(opt[1]);
                }
                else if (opt[0].Contains("name"))
                {
                    name = opt[1];
                }
                else if (opt[0].Contains("legion"))
                {
                    legion = int.Parse(opt[1]);
                }
                else if (opt[0].Contains("tactical"))
                {
                    tactical = opt[1];
                }
                else if (opt[0].Contains("level"))
                {
                    level = int.Parse(opt[1]);
                }
            }
        }
    }
}
