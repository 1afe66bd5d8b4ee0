/*
 * Declares a list dataset whose rows each hold a string id, name and comment as serialized data
 * members, all starting at DataSetDef.NULL.
 */
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// スキル情報データセットリスト（dataset/LDSkillInformationDataSet）
	/// </summary>
	public class LDSkillInformationDataSet : LDDataSetBase<LDSkillInformationDataSet, SkillInformationDataSet> { }

	/// <summary>
	/// スキル情報　スキル名と説明文
	/// </summary>
	[DataContract]
	public class SkillInformationDataSet : DataSetBase
	{
		[DataMember]
		public string	id;
		[DataMember]
		public string	name;
		[DataMember]
		public string	comment;

		public SkillInformationDataSet()
		{
			id		= DataSetDef.NULL;
			name	= DataSetDef.NULL;
			comment	= DataSetDef.NULL;
		}
	}
}
