using System.Runtime.Serialization;

namespace CoreSystem
{
	/// <summary>
	/// オプション : ADV。
	/// </summary>
	[DataContract]
	public class AdvOptionDataSet
	{
	}
}
