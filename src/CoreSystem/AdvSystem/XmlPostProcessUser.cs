/*
 * Runs after each adventure script is loaded. OnProcess takes the loaded ViewControlDataLoad as
 * args[0] and adds a folder to each bare audio file name: "voiceaudio/" for voices, "effectaudio/"
 * for sounds, atoms and system sound, and "musicaudio/" for BGM. It then returns true.
 */
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// アドベンチャースクリプト読み込み直後の対処
    /// </summary>
    [XmlPostDecoderEventPriority]
    public class XmlPostProcessUser : XmlPrePostProcessBass
    {
        public XmlPostProcessUser()
        {
        }

        public override bool OnProcess(params object[] args)
        {
            // args[0] must be a ViewControlDataLoad, or the cast throws.
            var cuts = (ViewControlDataLoad)args[0];

            // ファイルパス改変
            {
                cuts.audio.voice.file = addPath(cuts.audio.voice.file, "voiceaudio/");
                cuts.audio.voiceback.file = addPath(cuts.audio.voiceback.file, "voiceaudio/");

                for (int i = 0; i < cuts.audio.sound.Count; i++)
                {
                    cuts.audio.sound[i].file = addPath(cuts.audio.sound[i].file, "effectaudio/");
                }
                cuts.audio.atoms.file = addPath(cuts.audio.atoms.file, "effectaudio/");
                cuts.audio.systemsound.file = addPath(cuts.audio.systemsound.file, "effectaudio/");
                cuts.audio.bgm.file = addPath(cuts.audio.bgm.file, "musicaudio/");
            }

            return true;
        }

        /// <summary>
        /// A null or empty name becomes "", and a name already containing "/" is kept as is. For
        /// example, "v01" becomes "voiceaudio/v01", while "sub/v01" is unchanged.
        /// </summary>
        string addPath(string dat, string pt)
        {
            string rs = "";
            if (!string.IsNullOrEmpty(dat))
            {
                rs = dat;
                if (!rs.Contains("/"))
                {
                    rs = pt + rs;
                }
            }
            return rs;
        }
    }
}
