/*
 * Records seen scenes, played BGM and shown images as DataContract-serialized string lists. The
 * scene and BGM setters do a linear Contains check, so a value is stored only once, and the checks
 * answer by membership.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// セーブ枠によらない ADV の記録 (見たシーン、聴いたBGM、見た画像)。SystemDataSet.Save.advDataControl。
	/// </summary>
	[DataContract]
	public class AdvDataControl
	{
		[DataMember]public	List<string>	sceneLog;
		[DataMember]public	List<string>	bgmLog;
		[DataMember]public	List<string>	imageLog;

		public	AdvDataControl()
		{
			sceneLog = new List<string>();
			bgmLog = new List<string>();
			imageLog = new List<string>();
		}

		public	void	SetSceneLog(string s)
		{
			if (!sceneLog.Contains(s))
			{
				sceneLog.Add(s);
			}
		}

		public	void	SetBgmLog(string s)
		{
			if (!bgmLog.Contains(s))
			{
				bgmLog.Add(s);
			}
		}

		/// どれかのシーンを見たか
		public	bool	CheckSceneLog2(string[] ss)
		{
			// Returns true on the first name found in sceneLog; an empty array gives false.
			foreach (string s in ss)
			{
				if (sceneLog.Contains(s))
				{
					return true;
				}
			}
			return false;
		}

		public	bool	CheckImageLog(string s)
		{
			return imageLog.Contains(s);
		}
	}
}
