/*
 * Holds five integer unit values (fatal rate, fatal power, fatal resist, attribute power,
 * attribute resist). The default constructor starts them from DataSetDef defaults, and a copy
 * constructor duplicates all five.
 */
using System.Runtime.Serialization;

namespace DataSet
{
	///	<summary>
	///	ユニット固有値(致命・属性の威力と耐性)
	///	</summary>
	[DataContract]
	public class EigenvaluBase : DataSetBase
	{
		[DataMember]	protected		int					_fatalRate;
		[DataMember]	protected		int					_fatalPower;
		[DataMember]	protected		int					_fatalResist;
		[DataMember]	protected		int					_attrPower;
		[DataMember]	protected		int					_attrResist;

		/// <summary>
		/// コンストラクター
		/// </summary>
		public EigenvaluBase () {
			_fatalRate = DataSetDef.INIT_EIGENVALUBASE_FATALRATE;
			_fatalPower = DataSetDef.INIT_EIGENVALUBASE_FATALPOWER;
			_fatalResist = DataSetDef.INIT_EIGENVALUBASE_FATALRESIST;
			_attrPower = DataSetDef.INIT_EIGENVALUBASE_ATTRPOWER;
			_attrResist = DataSetDef.INIT_EIGENVALUBASE_ATTRRESIST;
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="dat">複製元</param>
		public EigenvaluBase (EigenvaluBase dat) {
			// Reads the source's protected fields directly rather than through properties, so dat
			// must be non-null.
			_fatalRate = dat._fatalRate;
			_fatalPower = dat._fatalPower;
			_fatalResist = dat._fatalResist;
			_attrPower = dat._attrPower;
			_attrResist = dat._attrResist;
		}
	}
}
