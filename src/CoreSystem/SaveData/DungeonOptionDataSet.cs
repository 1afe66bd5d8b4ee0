using System.Runtime.Serialization;

namespace CoreSystem
{
	/// <summary>
	/// オプション : ダンジョン。
	/// </summary>
	[DataContract]
	public class DungeonOptionDataSet
	{
	}
}
