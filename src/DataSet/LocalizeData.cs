/*
 * Holds one text in four language fields, each starting as DataSetDef.NULL; the copy constructor
 * goes through Set, which copies all four strings.
 */
using System.Runtime.Serialization;

namespace DataSet
{
	[DataContract]
	public class LocalizeData : DataSetBase
	{
		[DataMember]
		public string ja;
		[DataMember]
		public string en;
		[DataMember]
		public string zh;
		[DataMember]
		public string tw;


		public LocalizeData()
		{
			ja = DataSetDef.NULL;
			en = DataSetDef.NULL;
			zh = DataSetDef.NULL;
			tw = DataSetDef.NULL;
		}

		public LocalizeData(LocalizeData dat)
		{
			Set(dat);
		}

		public void Set(LocalizeData dat)
		{
			this.ja = dat.ja;
			this.en = dat.en;
			this.zh = dat.zh;
			this.tw = dat.tw;
		}
	}
}
