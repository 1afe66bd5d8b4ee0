/*
 * Per-slot progress counter kept in GameDataSaveSet, starting at 0 for a new game.
 */
using System.Runtime.Serialization;

namespace CoreSystem
{
	/// <summary>
	/// セーブ枠ごとのゲーム進行 (進行度)。GameDataSaveSet.userGameData。
	/// </summary>
	[DataContract]
	public class UserGameData
	{
		[DataMember]public	int		progress;

		public	UserGameData()
		{
			progress = 0;
		}
	}
}
