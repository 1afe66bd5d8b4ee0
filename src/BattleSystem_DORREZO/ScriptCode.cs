/*
 * Converts one line of script dialogue between its fields and a "script" tag. Encode writes side,
 * name, image, voice and end only when they differ from the constructor defaults, and always
 * writes lines. Decode accepts either a space-separated string or its pieces, and it sets only the
 * fields whose keys appear in the tag.
 */
using System;
using CoreSystem.SoundManager;

namespace BattleSystem_DORREZO
{
    public class ScriptCode : OptionDecoder
    {
        public int side;

        public string name;

        public string image;

        public string voice;

        public string lines;

        public bool end;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ScriptCode()
        {
            // side 2 means "no side": Encode writes side only for values below 2.
            side = 2;
            name = "";
            image = "";
            voice = "";
            end = false;
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("script");
            if (side < 2)
            {
                _options.Add(string.Format("side={0}", side));
            }
            if (name != "")
            {
                _options.Add(string.Format("name={0}", name));
            }
            if (image != "")
            {
                // image is wrapped into a resource path, so "5" becomes "unitresource@bfs5:bf5",
                // and Decode keeps that whole path as the image.
                _options.Add(string.Format("image=unitresource@bfs{0}:bf{0}", image));
            }
            if (voice != "")
            {
                _options.Add(string.Format("voice={0}", voice));
            }
            if (end)
            {
                // end is written as "end=True", and Decode only checks that the key is present.
                _options.Add(string.Format("end={0}", end));
            }
            _options.Add(string.Format("lines={0}", lines));
            return Save(_options.ToArray());
        }

        /// <summary>
        /// A0021 select キャラクター名、png、体型、ボイス
        /// </summary>
        public void Decode(string _tag)
        {
            // Splits the tag on single spaces and decodes the resulting pieces.
            Decode(_tag.Split(' ', StringSplitOptions.None));
        }

        /// <summary>
        /// A0021 select キャラクター名、png、体型、ボイス
        /// </summary>
        public void Decode(string[] _tag)
        {
            Load(_tag);
            // end is reset because it appears only when true; the other fields keep their earlier
            // values when their key is missing.
            end = false;
            foreach (string item in _options)
            {
                if (item == null)
                {
                    continue;
                }
                string[] array = item.Split('=', StringSplitOptions.None);
                if (array[0].Contains("side"))
                {
                    side = int.Parse(array[1]);
                }
                else if (array[0].Contains("name"))
                {
                    name = array[1];
                }
                else if (array[0].Contains("image"))
                {
                    image = array[1];
                }
                else if (array[0].Contains("voice"))
                {
                    voice = array[1];
                }
                else if (array[0].Contains("lines"))
                {
                    lines = array[1];
                }
                else if (array[0].Contains("end"))
                {
                    end = true;
                }
            }
        }
    }
}
