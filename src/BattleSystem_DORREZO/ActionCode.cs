/*
 * Turns a battle action and a unit update into the tagged option lists handled by OptionDecoder,
 * and reads them back. Each Encode clears the shared _options and adds a leading tag word. It then
 * appends key=value pairs or bare flag words and returns what Save gives for the array. Each
 * Decode calls Load on the incoming tags, then reads each entry of _options and picks a field by
 * the first key test that matches, in order. SkillPanels nests its three id lists inside the
 * action's panels value with separators of its own. Decode adds to most list fields instead of
 * replacing them, so decoding into a freshly built object is what gives the encoded lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem_DORREZO
{
    public class ActionCode:OptionDecoder
    {
        /// <summary>
        /// Three lists of skill-panel ids, one per Category. Add keeps each list free of
        /// duplicates, and Join and Split carry all three lists through a single string.
        /// </summary>
        public class SkillPanels {
            public enum Category { 
                att, def, env
            }
            public List<string> att;
            public List<string> def;
            public List<string> env;
            public SkillPanels() {
                att = new List<string>();
                def = new List<string>();
                env = new List<string>();
            }

            /// <summary>
            /// Returns true only when all three lists are empty; Encode uses this to leave out the
            /// panels key.
            /// </summary>
            public bool IsNull() {
                if(att.Count>0)
                    return false;
                if(def.Count>0)
                    return false;
                if(env.Count>0)
                    return false;
                return true;
            }

            /// <summary>
            /// Copies through Set, so the new lists come from DataSetDef.ListCopy of the source's
            /// lists.
            /// </summary>
            public SkillPanels(SkillPanels dat) {
                Set(dat);
            }
            /// <summary>
            /// Empties the current list objects in place, so anyone holding them through the
            /// three-list Set sees them emptied as well.
            /// </summary>
            public void Clear() {
				att.Clear();
				def.Clear();
				env.Clear();
            }
            /// <summary>
            /// Replaces each list with DataSetDef.ListCopy of the source's matching list; the
            /// source needs all three lists present.
            /// </summary>
            public void Set(SkillPanels dat) {
                att = DataSetDef.ListCopy(dat.att);
                def = DataSetDef.ListCopy(dat.def);
                env = DataSetDef.ListCopy(dat.env);
            }
            /// <summary>
            /// Stores the given list objects as they are, so changes the caller later makes through
            /// its own references show up here.
            /// </summary>
            public void Set(List<string> a,List<string> d,List<string> e) {
                att = a;
                def = d;
                env = e;
            }
            /// <summary>
            /// Appends id only when the chosen list has no equal string yet, so adding "x" twice
            /// leaves one "x". A value outside the three categories changes nothing.
            /// </summary>
            public void Add(Category category,string id) {
                switch(category) {
                    case Category.att:
                        if(att.FindIndex(a => a == id) == -1) {
                            att.Add(id);
                        }
                        break;
                    case Category.def:
                        if(def.FindIndex(a => a == id) == -1) {
                            def.Add(id);
                        }
                        break;
                    case Category.env:
                        if(env.FindIndex(a => a == id) == -1) {
                            env.Add(id);
                        }
                        break;
                    default:
                        break;
                }
            }
            /// <summary>
            /// Ids are separated by '/' and the three lists by "&lt;&gt;". For example, att [a,b],
            /// an empty def and env [c] give "a/b&lt;&gt;&lt;&gt;c"; Split reads this same layout.
            /// </summary>
            public string Join() {
                return string.Join("/", att.ToArray()) + "<>" + string.Join("/", def.ToArray()) + "<>" + string.Join("/", env.ToArray());
            }
            /// <summary>
            /// Needs at least two "&lt;&gt;" separators, or indexing p fails. Each section is split
            /// on '/', so an empty section, such as the middle one in "a/b&lt;&gt;&lt;&gt;c",
            /// becomes a list holding one empty string rather than an empty list, and IsNull then
            /// returns false.
            /// </summary>
            public void Split(string s) {
                var p = s.Split(new string[] { "<>" },StringSplitOptions.None);
                att = p[0].Split('/').ToList();
                def = p[1].Split('/').ToList();
                env = p[2].Split('/').ToList();
                Debug.Log("攻撃パネル：att[" + att.Count.ToString() + "]=" + string.Join("/", att.ToArray()));
                Debug.Log("防御パネル：def[" + def.Count.ToString() + "]=" + string.Join("/", def.ToArray()));
                Debug.Log("環境パネル：env[" + env.Count.ToString() + "]=" + string.Join("/", env.ToArray()));
            }
        }
        public int type;		//行動タイプ
        public int num;			//行動者
        public int locate;		//行動者座標
        public int division;	//行動者陣営
        public string image;		//行動CGテキスト
        public string mode;		//補正行動テキスト
        public int mode2;		//攻撃貫通性質
        public string value;        //匹配参数
        public List<int> target;
        public bool range;
        public string attack;       //周围半径，上下左右距离
        public bool protect;        //跳弹识别
        public string particle;		//壁の名前
        public string sound;        //音频名
        public bool typeExplosion;  //攻守判定
        public SkillPanels panels;  //激活パネル
        public List<string> script;
        public string life;
        public List<int> hp;
        public bool friendlyFire;
        public bool dawn;
        public bool cutin;
        public bool selfExp;
        public List<string> ailment;
        public int delay;           //ディレイタイム
        /// <summary>
        /// These defaults make Encode leave out the optional flags and lists. ailment starts as the
        /// list DataSetDef.SetInitialize builds from the count of DataSetDef.STR_TAGAILMENT and an
        /// empty string, and Decode later fills it by position.
        /// </summary>
        public ActionCode() : base() {
            range = false;
            protect = false;
            target = new List<int>();
            panels = new SkillPanels();
            mode = "";
            script = new List<string>() { };
            cutin=false;
            ailment = DataSetDef.SetInitialize(DataSetDef.STR_TAGAILMENT.Count, "");
            hp = new List<int>();
            friendlyFire = false;
            dawn = false;
            delay = 0;
        }
        /// <summary>
        /// Skips the parameterless constructor's defaults, which is harmless because Set assigns
        /// every field from dat.
        /// </summary>
        public ActionCode(ActionCode dat) {
            Set(dat);
        }
        /// <summary>
        /// Lists go through DataSetDef.ListCopy and panels through the SkillPanels copy
        /// constructor, while strings, numbers and flags are assigned directly. dat.panels has to
        /// be non-null.
        /// </summary>
        public void Set(ActionCode dat) {
            type = dat.type;
            num = dat.num;
            value = dat.value;
            range = dat.range;
            target = DataSetDef.ListCopy(dat.target);
            panels = new SkillPanels(dat.panels);
            mode = dat.mode;
            script = DataSetDef.ListCopy(dat.script);
            cutin = dat.cutin;
            ailment = DataSetDef.ListCopy(dat.ailment);
            hp = DataSetDef.ListCopy(dat.hp);
            locate = dat.locate;
            division = dat.division;
            image = dat.image;
            mode2 = dat.mode2;
            attack = dat.attack;
            protect = dat.protect;
            particle = dat.particle;
            sound = dat.sound;
            typeExplosion = dat.typeExplosion;
            life = dat.life;
            friendlyFire = dat.friendlyFire;
            dawn = dat.dawn;
            selfExp = dat.selfExp;
            delay = dat.delay;
        }
        /// <summary>
        /// Starts with the tag word "action", then always writes type, num, locate, division and
        /// image, and writes delay last. Other keys appear only when set, and true booleans are
        /// written as bare words with no '='.
        /// </summary>
        public string Encode() {
            _options.Clear();
            _options.Add("action");
            _options.Add($"type={type}");
            _options.Add($"num={num}");
            _options.Add($"locate={locate}");
            _options.Add($"division={division}");
            // The image value is wrapped into a resource path, e.g. image "12" becomes
            // "unitresource@bfs12:bf12".
            _options.Add($"image=unitresource@bfs{image}:bf{image}");
            // mode, attack, value, particle, sound and life are passed to the IsEmpty extension
            // and written only when it returns false.
            if(!mode.IsEmpty())
                _options.Add($"mode={mode}");
            if(range)
                _options.Add($"range");
            if (protect)
                _options.Add($"protect");
            if(!attack.IsEmpty())
                _options.Add($"attack={attack}");
            if(!value.IsEmpty())
                _options.Add($"value={value}");
            // Number lists are joined with '/', e.g. hp [100, 80] gives "hp=100/80"; an empty list
            // leaves its key out.
            if(hp.Count>0)
                _options.Add($"hp={string.Join("/", hp.ConvertAll(a => a.ToString()).ToArray())}");
            if(target.Count>0)
                _options.Add($"target={string.Join("/", target.ConvertAll(a => a.ToString()).ToArray())}");
            if(!particle.IsEmpty())
                _options.Add($"particle={particle}");
            if(!sound.IsEmpty())
                _options.Add($"sound={sound}");
            if(!panels.IsNull())
                _options.Add($"panels={panels.Join()}");
            if(script != null && script.Count > 0)
                _options.Add($"script={string.Join("/", script.ToArray())}");
            if(!life.IsEmpty())
                _options.Add($"life={life}");
            // ailment is written only when at least one entry is not the empty string. Every slot
            // is then written, empty ones included, so positions still line up on Decode.
            if(ailment.FindIndex(a=>a!="")!=-1)
                _options.Add($"ailment={string.Join("/", ailment.ToArray())}");
            if(cutin)
                _options.Add($"cutin");
            if(friendlyFire)
                _options.Add($"friendlyFire");
            if(selfExp)
                _options.Add($"selfExplosion");
            if(dawn)
                _options.Add($"dawn");
            // typeExplosion is written under the word "central", which Decode maps back to
            // typeExplosion.
            if (typeExplosion)
                _options.Add($"central");
            _options.Add("delay=" + delay.ToString());
            return Save(_options.ToArray());
        }
        /// <summary>
        /// cutin is reset first because the loop can only set flags to true. The other flags keep
        /// their current values when their word is absent.
        /// </summary>
        public void Decode(string[] _tag) {
            Load(_tag);
			cutin = false;
			//オプションがあれば設定する
			foreach (var options in _options) {
				if(options != null) {
					// p[0] is the key and p[1] the value; bare flag words have no p[1], and their
					// branches don't read it.
					var p = options.Split('=');
					// Keys are matched with Contains and the first hit wins. A new key whose name
					// contains an earlier key must therefore be tested before that key.
					if(p[0].Contains("type")) {
						type = int.Parse(p[1]);
					} else if(p[0].Contains("num")) {
						num = int.Parse(p[1]);
					} else if(p[0].Contains("locate")) {
						locate = int.Parse(p[1]);
					} else if(p[0].Contains("division")) {
						division = int.Parse(p[1]);
					} else if(p[0].Contains("image")) {
						// Stores the value exactly as read; for a string made by Encode that is
						// the full "unitresource@bfs...:bf..." path.
						image = p[1];
					} else if(p[0].Contains("range")) {
						range = true;
                    } else if (p[0].Contains("protect"))
                    {
                        protect = true;
					} else if(p[0].Contains("attack")) {
						attack = p[1];
					} else if(p[0].Contains("mode")) {
						mode = p[1];
					} else if(p[0].Contains("value")) {
						value = p[1];
					} else if(p[0].Contains("hp")) {
						// hp, target and script append to their current contents, e.g. "hp=100/80"
						// adds 100 and then 80.
						foreach(string s in p[1].Split('/'))
							hp.Add(int.Parse(s));
					} else if(p[0].Contains("target")) {
                        foreach(string s in p[1].Split('/'))
                            target.Add(int.Parse(s));
                    } else if(p[0].Contains("particle")) {
						particle = p[1];
					} else if(p[0].Contains("sound")) {
						sound = p[1];
					} else if(p[0].Contains("panels")) {
						// panels.Split replaces the three panel lists rather than adding to them.
						panels.Split(p[1]);
					} else if(p[0].Contains("script")) {
						foreach(string s in p[1].Split('/'))
							script.Add(s);
					} else if(p[0].Contains("life")) {
						life = p[1];
					} else if(p[0].Contains("cutin")) {
						cutin = true;
					} else if(p[0].Contains("friendlyFire")) {
						friendlyFire = true;
					} else if(p[0].Contains("dawn")) {
						dawn = true;
					} else if(p[0].Contains("central")) {
						typeExplosion = true;
					} else if (p[0].Contains("selfExplosion")) {
						selfExp = true;
					} else if(p[0].Contains("delay")) {
						delay = int.Parse(p[1]);
					} else if(p[0].Contains("ailment")) {
						// Entries go into ailment by position, so "ailment=/x" sets slot 0 to
						// empty and slot 1 to "x". The list needs at least as many slots as there
						// are entries.
						var s = p[1].Split('/');
						for(int i=0;i<s.Length;i++) {
							ailment[i] = s[i];
						}
					}
				}
			}
    	}
    }

	/// <summary>
	/// Sent under the tag word "unitUpdate"; its Decode follows the same scheme as
	/// ActionCode.Decode.
	/// </summary>
	public class UnitUpdateCode:OptionDecoder
	{
		public int num;
		public int locate;
		public int division;
		public List<int> hp;
		public List<int> recovery;
		public int target;
		public int cursor;
		public List<int> status;
		public List<string> ailment;
		public bool cutin;
		public string life;
		public UnitUpdateCode() : base() {
			hp = new List<int>();
			recovery = new List<int>();
			status = new List<int>();
			ailment = new List<string>();
			// -1 marks target and cursor as absent, and Encode writes them only when they are
			// above -1.
			target = -1;
			cursor = -1;
        }
		public string Encode() {
			_options.Clear();
			_options.Add("unitUpdate");
			_options.Add($"num={num}");
			_options.Add($"locate={locate}");
			_options.Add($"division={division}");
			if(hp.Count>0)
				_options.Add($"hp={string.Join("/", hp.ConvertAll(a => a.ToString()).ToArray())}");
			if(recovery.Count>0)
				_options.Add($"recovery={string.Join("/", recovery.ConvertAll(a => a.ToString()).ToArray())}");
			// status is written even when empty, giving "status=". Decode drops empty pieces, so
			// that comes back as an empty list.
			_options.Add($"status={string.Join("/", status.ConvertAll(a => a.ToString()).ToArray())}");
			if(ailment.Count>0)
				_options.Add($"ailment={string.Join("/", ailment.ToArray())}");
			if(cutin)
				_options.Add($"cutin");
			if(target > -1)
				_options.Add("target=" + target.ToString());
			if(cursor > -1)
				_options.Add("cursor=" + cursor.ToString());
			if(!life.IsEmpty())
				_options.Add($"life={life}");
			return Save(_options.ToArray());
		}
		public void Decode(string[] _tag) {
			Load(_tag);
			cutin = false;
			//オプションがあれば設定する
			foreach (var options in _options) {
				if(options != null) {
					var p = options.Split('=');
					if(p[0].Contains("num")) {
						num = int.Parse(p[1]);
					} else if(p[0].Contains("locate")) {
						locate = int.Parse(p[1]);
					} else if(p[0].Contains("division")) {
						division = int.Parse(p[1]);
					} else if(p[0].Contains("hp")) {
						foreach(string s in p[1].Split('/'))
							hp.Add(int.Parse(s));
					} else if(p[0].Contains("recovery")) {
						foreach(string s in p[1].Split('/'))
							recovery.Add(int.Parse(s));
					} else if(p[0].Contains("status")) {
						foreach(string s in p[1].Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
							status.Add(int.Parse(s));
					} else if(p[0].Contains("ailment")) {
						// ailment here is a plain list that grows by appending, unlike
						// ActionCode's fixed slots.
						foreach(string s in p[1].Split('/'))
							ailment.Add(s);
					} else if(p[0].Contains("cutin")) {
						cutin = true;
					} else if(p[0].Contains("target")) {
						target = int.Parse(p[1]);
					} else if(p[0].Contains("cursor")) {
						cursor = int.Parse(p[1]);
					} else if(p[0].Contains("life")) {
						life = p[1];
					}
				}
			}
		}
    }
}
