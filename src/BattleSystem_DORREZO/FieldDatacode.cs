/*
 * Encodes the battlefield state under the tag "field" and decodes it back. This covers round,
 * week, time, ratio, barrier and wall amounts, division records and two panel lists. Encode reads
 * indexes 0 and 1 of round, barrier, wall and barrierDamage, so each must hold at least two
 * entries. FieldDivisionData packs one division into a ';'-separated record so several records fit
 * in one '/'-separated value. Decode appends to the lists, so it expects a fresh object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BattleSystem_DORREZO
{
	public class FieldDatacode : OptionDecoder
	{
		public class FieldDivisionData {
			public int num;
			public string icon;
			public int force;
			public int correction;	//レベル補正
			public int policy;  //陣営方針
			public int alignment;  //陣営陣地
            public void Set(FieldDivisionData dat) {
				num = dat.num;
				icon = dat.icon;
				force = dat.force;
				policy = dat.policy;
				alignment = dat.alignment;
				correction = dat.correction;
            }
			/// <summary>
			/// Takes policy before alignment and correction, the same order that Join and Split use
			/// after force.
			/// </summary>
			public void Set(int _num, string _icon, int _force, int _policy, int _alignment, int _correction) {
				num = _num;
				icon = _icon;
				force = _force;
				policy = _policy;
				alignment = _alignment;
				correction = _correction;
			}
			public string Join() {
				// '/' in the icon becomes '&' because '/' separates divisions in the encoded
				// value. For example, num 1, icon "a/b", force 3, policy 0, alignment 2 and
				// correction 5 give "1;a&b;3;0;2;5".
				return $"{num};{icon.Replace('/', '&')};{force};{policy};{alignment};{correction}";
			}
			/// <summary>
			/// Expects six ';'-separated fields and turns '&amp;' back into '/' in the icon.
			/// </summary>
			public void Split(string s) {
				string[] c = s.Split(';');
				num = int.Parse(c[0]);
				icon = c[1].Replace('&', '/');
				force = int.Parse(c[2]);
				policy = int.Parse(c[3]);
				alignment = int.Parse(c[4]);
				correction = int.Parse(c[5]);
			}
        }
		public List<int> round;
		public int week;
		public int time;
		public float ratio;
		public List<int> barrier;
		public List<int> wall;
		public List<int> barrierDamage;
		public List<int> wallDamage;
		public bool cutin;
		public List<FieldDivisionData> division;
		public List<string>[] panelLists;
		public FieldDatacode() : base() {
			round = new List<int>();
			barrier = new List<int>();
			wall = new List<int>();
			barrierDamage = new List<int>();
			wallDamage = new List<int>();
			division = new List<FieldDivisionData>();
			cutin = false;
			// Two panel lists, matching the two '/'-separated groups that Encode writes and Decode
			// fills by index.
			panelLists = new List<string>[2] { new List<string>(), new List<string>() };
		}
		public string Encode() {
			_options.Clear();
			_options.Add("field");
			//出撃ターン数
			_options.Add($"round={round[0]}/{round[1]}");
			//戦場状況
			_options.Add($"week={week}");
			//陣営基礎
			_options.Add($"time={time}");
			//空気抵抗割合
			_options.Add($"ratio={ratio}");
			//バリア残量
			_options.Add($"barrier={barrier[0]}/{barrier[1]}");
			//防壁残量
			_options.Add($"wall={wall[0]}/{wall[1]}");
			//バリア再生量
			_options.Add($"barrierDamage={barrierDamage[0]}/{barrierDamage[1]}");
			//カットイン
			if(cutin)
				_options.Add($"cutin");
			//陣営
			_options.Add($"division={string.Join("/", division.ConvertAll(a => a.Join()).ToArray())}");
			// Entries in each panel list are joined with ':' and the two lists with '/', e.g.
			// [a,b] and [c] give "panels=a:b/c".
			_options.Add($"panels={string.Join(":", panelLists[0].ConvertAll(a => a).ToArray())}"
				+ $"/{string.Join(":", panelLists[1].ConvertAll(a => a).ToArray())}");
			return Save(_options.ToArray());
		}
		public void Decode(string[] _tag) {
			Load(_tag);
			//オプションがあれば設定する
			foreach (var options in _options) {
				if(options != null) {
					var p = options.Split('=');
					if(p[0].Contains("round")) {
						foreach(string s in p[1].Split('/'))
							round.Add(int.Parse(s));
					} else if(p[0].Contains("week")) {
						week = int.Parse(p[1]);
					} else if(p[0].Contains("time")) {
						time = int.Parse(p[1]);
					} else if(p[0].Contains("ratio")) {
						ratio = float.Parse(p[1]);
					} else if(p[0].Contains("barrierDamage")) {
						foreach(string s in p[1].Split('/'))
							barrierDamage.Add(int.Parse(s));
					} else if(p[0].Contains("barrier")) {
						foreach(string s in p[1].Split('/'))
							barrier.Add(int.Parse(s));
					} else if(p[0].Contains("wall")) {
						foreach(string s in p[1].Split('/'))
							wall.Add(int.Parse(s));
					} else if(p[0].Contains("cutin")) {
						cutin = true;
					} else if(p[0].Contains("division")) {
						// Empty pieces are dropped, so "division=" yields no divisions; each
						// remaining piece needs six ';' fields.
						foreach(string s in p[1].Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries)) {
							FieldDivisionData d = new FieldDivisionData();
							d.Split(s);
							division.Add(d);
						}
					} else if(p[0].Contains("panels")) {
						// Group i goes into panelLists[i]. An empty group adds one empty string,
						// because empty pieces are kept here.
						var lists = p[1].Split('/');
						for(int i = 0;i < lists.Length;i++) {
							foreach(string s in lists[i].Split(':'))
								panelLists[i].Add(s);
						}
					}
				}
			}
		}
    }
}
