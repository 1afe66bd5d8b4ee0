/*
 * Encodes the versus panel under the tag "vsPanel" and decodes it back: a side, cutin and delete
 * flags, and a list of unit records. VsUnitInfo packs job, unique, the hp list and the status list
 * into one ';'-separated record with '&' between numbers, so records can be joined with '/'.
 * EncountScript sends a number with a '/'-joined list of script lines under the tag
 * "encountScript".
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem_DORREZO
{
    //対戦表示
    public class VersusPanelCode : OptionDecoder
    {
        public class VsUnitInfo {
            public string unique;
            public int job;
            public List<int> hp;       //ユニット数分のHPと最大HP
            //个别损失血量，最大血量

            public List<int> status;
            //当前，满级，状态1……状态n
            public VsUnitInfo() {
                hp = new List<int>();
                status = new List<int>();
            }
            /// <summary>
            /// Both Set overloads store the given hp and status list objects themselves, so the two
            /// holders share those lists afterwards.
            /// </summary>
            public void Set(VsUnitInfo dat) {
                job = dat.job;
                unique = dat.unique;
                hp = dat.hp;
                status = dat.status;
            }
            public void Set(int _job, string _uni, List<int> _hp, List<int> _sta) {
                job = _job;
                unique = _uni;
                hp = _hp;
                status = _sta;
            }
            /// <summary>
            /// For example, job 2, unique "u", hp [30, 50] and status [1, 0] give
            /// "2;u;30&amp;50;1&amp;0".
            /// </summary>
            public string Join() {
                return (job.ToString() + ";"
                    + unique + ";"
                    + string.Join("&", hp.ConvertAll(a => a.ToString()).ToArray()) + ";"
                    + string.Join("&", status.ConvertAll(a => a.ToString()).ToArray()));
            }
            /// <summary>
            /// Needs four ';' fields. Empty '&amp;' pieces are dropped, so an empty hp or status
            /// section becomes an empty list.
            /// </summary>
            public void Split(string s) {
                string[] v = s.Split(';');
                job = int.Parse(v[0]);
                unique = v[1];
                var h = v[2].Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                var k = v[3].Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                hp = h.ConvertAll(a => int.Parse(a));
                status = k.ConvertAll(a => int.Parse(a));
            }
        }

        public int side;
        public bool cutin;
        public bool delete;
        public List<VsUnitInfo> units;		//対戦カード
        public VersusPanelCode() : base() {
            units = new List<VsUnitInfo>() { } ;
			cutin = false;
            delete = false;
        }
        public string Encode() {
            _options.Clear();
            _options.Add("vsPanel");
            _options.Add($"side={side}");
            if(cutin)
                _options.Add($"cutin");
            if (delete)
                _options.Add($"delete");
            // units is always written; an empty list gives "units=", which Decode reads as no
            // units because empty pieces are dropped.
            _options.Add($"units={string.Join("/", units.ConvertAll(a => a.Join()).ToArray())}");
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag) {
            Load(_tag);
            //オプションがあれば設定する
            foreach (var options in _options) {
				if(options != null) {
                    var p = options.Split('=');
                    if(p[0].Contains("side")) {
                        side = int.Parse(p[1]);
					} else if(p[0].Contains("cutin")) {
						cutin = true;
                    } else if(p[0].Contains("delete")) {
                        delete = true;
                    } else if(p[0].Contains("units")) {
                        foreach(string s in p[1].Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)) {
                            VsUnitInfo i = new VsUnitInfo();
                            i.Split(s);
                            units.Add(i);
                        }
                    }
                }
            }
        }
    }

	//エンカウント時の導入台詞
	public class EncountScript : OptionDecoder
	{
		public int num;
		public List<string> script;
		public EncountScript() : base() {
			script = new List<string>();
		}
		/// <summary>
		/// Copies through Set, where script goes through DataSetDef.ListCopy.
		/// </summary>
		public EncountScript(EncountScript dat) {
			Set(dat);
        }
		public void Set(EncountScript dat) {
			num = dat.num;
			script = DataSetDef.ListCopy(dat.script);
        }
		public string Encode() {
			_options.Clear();
			_options.Add("encountScript");
			_options.Add($"num={num}");
			// script is written only when present and non-empty, and Decode then leaves the list
			// as constructed.
			if(script!=null&&script.Count>0)
				_options.Add($"script={string.Join("/", script.ToArray())}");
			return Save(_options.ToArray());
		}
		public void Decode(string[] _tag) {
			Load(_tag);
			//オプションがあれば設定する
			foreach (var options in _options) {
				if(options != null) {
					var p = options.Split('=');
					if(p[0].Contains("num")) {
						num = int.Parse(p[1]);
					} else if(p[0].Contains("script")) {
						// Each '/'-separated piece, empty ones included, is appended to the
						// current list.
						foreach(string s in p[1].Split('/'))
							script.Add(s);
					}
				}
			}
		}
	}
}
