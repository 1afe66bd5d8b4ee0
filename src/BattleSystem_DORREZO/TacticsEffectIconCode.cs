/*
 * Encodes a list of tactics effect icons, each a side number with an icon and a text, under the
 * tag "tacticsIcons" with an optional cutin flag, and decodes it back; entries are joined with '/'
 * and each entry's fields with ';'.
 */
using System;
using System.Collections.Generic;

namespace BattleSystem_DORREZO
{
    public class TacticsEffectIconCode:OptionDecoder
	{
		public class TacticsEffetInstance {
			public int side;
			public string icon;
			public string text;

			public void Set(TacticsEffetInstance dat) {
				side = dat.side;
				icon = dat.icon;
				text = dat.text;
            }
			public void Set(int _side, string _icon, string _text) {
				side = _side;
				icon = _icon;
				text = _text;
			}
			/// <summary>
			/// For example, side 1, icon "x" and text "y" give "1;x;y".
			/// </summary>
			public string Join() {
				return $"{side};{icon};{text}";
			}
			public void Split(string s) {
				string[] c = s.Split(';');
				side = int.Parse(c[0]);
				icon = c[1];
				text = c[2];
            }
        }
		public List<TacticsEffetInstance> eff;
		public bool cutin;
		public TacticsEffectIconCode() : base() {
			eff = new List<TacticsEffetInstance>();
			cutin = false;
		}
		public string Encode() {
			_options.Clear();
			_options.Add("tacticsIcons");

			// eff is always written; an empty list gives "eff=".
			_options.Add($"eff={string.Join("/", eff.ConvertAll(a => a.Join()).ToArray())}");
			if(cutin)
				_options.Add("cutin");
			return Save(_options.ToArray());
		}
		public void Decode(string[] _tag) {
			Load(_tag);
			//オプションがあれば設定する
			foreach (var options in _options) {
				if(options != null) {
					var p = options.Split('=');
					// Every '/'-separated piece adds one instance, and an empty piece adds one
					// with default fields. So "eff=" from an empty list decodes to a single blank
					// entry.
					if(p[0].Contains("eff")) {
						foreach(string s in p[1].Split('/')) {
							TacticsEffetInstance e = new TacticsEffetInstance();
							if(!s.IsEmpty())
								e.Split(s);
							eff.Add(e);
						}
					} else if(p[0].Contains("cutin")) {
						cutin = true;
					}
				}
			}
		}
	}
}
