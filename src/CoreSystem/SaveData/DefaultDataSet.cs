using System.Runtime.Serialization;

namespace CoreSystem
{
	/// <summary>
	/// オプション : 全般。
	/// </summary>
	[DataContract]
	public class DefaultDataSet
	{
		[DataMember]public	bool	optionDialog;		// 確認ダイアログを出す

		public	DefaultDataSet()
		{
			optionDialog = true;
		}
	}
}
