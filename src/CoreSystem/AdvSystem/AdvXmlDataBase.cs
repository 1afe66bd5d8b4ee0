/*
 * Loads a comma-separated table from Resources the first time Instance is read, and splits it into
 * face, voice channel and character dictionaries keyed by the second column. Conversion classes
 * reach it through XmlPrePostProcessBass._xdb.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// アドベンチャースクリプトの変換に使う表 (Resources/advsystem/xmldb.csv)。
	///   face,画像名,x,y,拡大率   : 顔アイコンの位置と大きさ
	///   voice,ファイル名の一部,チャンネル : ボイスのチャンネル
	///   char,名前                 : 立ち絵のタグになるキャラクター名
	/// </summary>
	public class AdvXmlDataBase
	{
		static AdvXmlDataBase _instance;
		public static AdvXmlDataBase Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new AdvXmlDataBase();
					_instance.ReadDataBase("advsystem/xmldb");
				}
				return _instance;
			}
		}

		public Dictionary<string, object[]> faceDB			= new Dictionary<string, object[]>();
		public Dictionary<string, object[]> voicechannelDB	= new Dictionary<string, object[]>();
		public Dictionary<string, object[]> charDB			= new Dictionary<string, object[]>();

		void ReadDataBase(string file)
		{
			TextAsset ta = Resources.Load<TextAsset>(file);
			// A missing file leaves all three tables empty; the instance is still cached, so no
			// reload is tried.
			if (ta == null)
			{
				CDebug.Logx(CDEnum.ADV, "AdvXmlDataBase : no {0}", file);
				return;
			}
			foreach (string line in ta.text.Split('\n'))
			{
				string l = line.Trim();
				// Blank lines and lines starting with // are skipped; a first column other than
				// the three keys is ignored.
				if (l.Length == 0 || l.StartsWith("//"))
				{
					continue;
				}
				string[] d = l.Split(',');
				switch (d[0])
				{
					case "face":
						// A repeated key overwrites the earlier row; for example face,a,1,2,0.5
						// gives faceDB["a"] = {1f, 2f, 0.5f}. A row with too few columns throws
						// IndexOutOfRangeException.
						faceDB[d[1]] = new object[] { F(d[2]), F(d[3]), F(d[4]) };
						break;
					case "voice":
						voicechannelDB[d[1]] = new object[] { int.Parse(d[2]) };
						break;
					case "char":
						charDB[d[1]] = new object[] { d[1] };
						break;
				}
			}
			CDebug.Logx(CDEnum.ADV, "AdvXmlDataBase face = {0} voice = {1} char = {2}", faceDB.Count, voicechannelDB.Count, charDB.Count);
		}

		static float F(string s)
		{
			// InvariantCulture keeps '.' as the decimal point whatever the device locale.
			return float.Parse(s, CultureInfo.InvariantCulture);
		}
	}
}
