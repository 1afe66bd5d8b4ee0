using System.Runtime.Serialization;

namespace DataSet
{
	///	<summary>
	///	戦闘イベントのスクリプト(会話)1行分
	///	LDScriptEventDataSet の行
	///	</summary>
	[DataContract]
	public class ScriptEventDataSet : DataSetBase
	{
		///	<summary>イベント番号</summary>
		[DataMember]
		public int id;
		///	<summary>種別 0:戦闘開始 1:勝利 2:敗北</summary>
		[DataMember]
		public int type;
		///	<summary>話者の陣営 0:プレイヤー 1:敵</summary>
		[DataMember]
		public int side;
		///	<summary>話者名</summary>
		[DataMember]
		public string name;
		///	<summary>話者の画像</summary>
		[DataMember]
		public string image;
		///	<summary>ボイス</summary>
		[DataMember]
		public string voice;
		///	<summary>台詞</summary>
		[DataMember]
		public string text;

		public ScriptEventDataSet()
		{
			id = NONINDEX;
			type = 0;
			side = 0;
			name = NULL;
			image = NULL;
			voice = NULL;
			text = NULL;
		}
	}
}
