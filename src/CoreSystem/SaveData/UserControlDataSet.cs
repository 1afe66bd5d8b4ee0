/*
 * Per-slot control data kept inside GameDataSaveSet: a queue of pending information cutins and the
 * user flag set. Both are empty in a new game.
 */
using System.Runtime.Serialization;

namespace CoreSystem
{
	/// <summary>
	/// セーブ枠ごとの制御データ (情報カットインの待ち、ユーザーフラグ)。GameDataSaveSet.userControlDataSet。
	/// </summary>
	[DataContract]
	public class UserControlDataSet
	{
		[DataMember]public	InformationCutinQueueDataQueue	DialogQueue;
		[DataMember]public	DataFlagSet						Flg;

		public	UserControlDataSet()
		{
			DialogQueue = new InformationCutinQueueDataQueue();
			Flg = new DataFlagSet();
		}
	}
}
