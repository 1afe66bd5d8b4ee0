using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoreSystem
{
	///	<summary>
	///	フラグ(名前と値)の集合。ユーザーフラグ(GameDataSaveSet.userControlDataSet.Flg)とシステムフラグ(SystemDataSet.Save.Flg)。
	///	値は bool / int / string
	///	</summary>
	public class DataFlagSet : Dictionary<string, object>
	{
		/// <summary>
		/// JSON から読み込んだ整数は long になるので int に戻す
		/// </summary>
		[OnDeserialized]
		void OnDeserialized(StreamingContext context)
		{
			List<string> keys = new List<string>(Keys);
			foreach (string key in keys)
			{
				if (this[key] is long)
				{
					this[key] = (int)(long)this[key];
				}
			}
		}
	}
}
