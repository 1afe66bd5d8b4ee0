/*
 * Encodes assist cut-in data into OptionDecoder option lists and decodes it back. AssistCutinCode
 * keeps parallel lists, each joined with '/', under the tag "assist2". CutinCode holds a single
 * cut-in whose tag word is "cutin" when mode is 0 and "assist" otherwise. Both Decode methods read
 * each entry of _options after Load and pick a field by the first key the entry's key contains, so
 * the order of the tests matters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BattleSystem_DORREZO
{
    public class AssistCutinCode:OptionDecoder
    {
        public int side;
        public List<string> id;
        public List<int> unit;
        public List<string> image;
        public List<string> voice;
        public List<string> text;
        public AssistCutinCode():base() {
            id = new List<string>();
            unit = new List<int>();
            image = new List<string>();
            voice = new List<string>();
            text = new List<string>();
        }
        /// <summary>
        /// All six keys are always written, even for empty lists, so an empty voice list gives
        /// "voice=".
        /// </summary>
        public string Encode() {
            _options.Clear();
            _options.Add("assist2");
            _options.Add($"side={side}");
            _options.Add($"id={string.Join("/", id.ToArray())}");
            _options.Add($"unit={string.Join("/", unit.ConvertAll(a => a.ToString()).ToArray())}");
            // Each image name is wrapped into a resource path, e.g. "7" becomes
            // "unitresource@bfs7:bf7", and the paths are then joined with '/'.
            _options.Add($"image={string.Join("/", image.ConvertAll(a => $"unitresource@bfs{a}:bf{a}").ToArray())}");
            _options.Add($"voice={string.Join("/", voice.ToArray())}");
            _options.Add($"text={string.Join("/", text.ToArray())}");
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag) {
            Load(_tag);
            //オプションがあれば設定する
            foreach (var options in _options) {
                if(options != null) {
                    var p = options.Split('=');
                    // side is tested before id because "side" contains "id"; swapping the two
                    // tests would send side values into the id list.
                    if(p[0].Contains("side")) {
                        side = int.Parse(p[1]);
                    } else if(p[0].Contains("id")) {
                        // The string lists append every piece, so an empty value such as "id="
                        // adds one empty string. unit drops empty pieces, so "unit=" leaves it
                        // empty.
                        foreach(string s in p[1].Split('/'))
                            id.Add(s);
                    } else if(p[0].Contains("unit")) {
                        foreach(string s in p[1].Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                            unit.Add(int.Parse(s));
                    } else if(p[0].Contains("image")) {
                        // Keeps the full resource paths that Encode built.
                        foreach(string s in p[1].Split('/'))
                            image.Add(s);
                    } else if(p[0].Contains("voice")) {
                        var s = p[1].Split('/');
                        if(s.Length > 0) {
                            foreach(var a in s)
                                voice.Add(a);
                        }
                    } else if(p[0].Contains("text")) {
                        foreach(string s in p[1].Split('/'))
                            text.Add(s);
                    }
                }
            }
        }
    }

    public class CutinCode:OptionDecoder
    {
        public int mode;
        public int divi;
        public string id;
        public int unit;
        public int type;
        public string image;
        public string voice;
        public string name;
        public string text;
        /// <summary>
        /// Only type gets an explicit default. mode, divi and unit start at 0, so a new CutinCode
        /// encodes under the "cutin" tag.
        /// </summary>
        public CutinCode() : base() {
            type = 0;
        }
        public string Encode() {
            _options.Clear();
            // mode 0 selects the tag word "cutin"; any other value, negative ones included,
            // selects "assist".
            if(mode == 0) {
                _options.Add("cutin");
            } else {
                _options.Add("assist");
            }
            _options.Add($"divi={divi}");
            _options.Add($"id={id}");
            _options.Add($"unit={unit}");
            _options.Add($"type={type}");
            _options.Add($"image={image}");
            // voice, name and text are optional keys, while divi, id, unit, type and image are
            // always written.
            if (!voice.IsEmpty())
                _options.Add($"voice={voice}");
            if(!name.IsEmpty())
                _options.Add($"name={name}");
            if(!text.IsEmpty())
                _options.Add($"text={text}");
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag) {
            Load(_tag);
            //オプションがあれば設定する
            foreach (var options in _options) {
                if(options != null) {
                    var p = options.Split('=');
                    if(p[0].Contains("divi")) {
                        divi = int.Parse(p[1]);
                    } else if(p[0].Contains("id")) {
                        id = p[1];
                    } else if(p[0].Contains("unit")) {
                        unit = int.Parse(p[1]);
                    } else if(p[0].Contains("type")) {
                        type = int.Parse(p[1]);
                    } else if(p[0].Contains("image")) {
                        image = p[1];
                    } else if(p[0].Contains("voice")) {
                        voice = p[1];
                    } else if(p[0].Contains("name")) {
                        name = p[1];
                    } else if(p[0].Contains("text")) {
                        text = p[1];
                    }
                }
            }
        }
    }
}
