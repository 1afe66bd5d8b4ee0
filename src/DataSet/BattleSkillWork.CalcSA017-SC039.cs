/*
 * Exposes a set of two-element integer lists on BattleSkillWork, each backed by a field of the
 * same name with a leading underscore, and each left out of data-contract serialization by
 * IgnoreDataMember. Every getter first passes its backing field through DataSetDef.SetList with a
 * length of 2 and stores the result back into the field. It then works on slots 0 and 1, so it
 * depends on SetList returning a list with at least two elements. Most getters then clamp each
 * slot into a range starting at 0 and write the clamped value back, so reading also normalises the
 * stored data; the SA102 through SA130 group skips clamping. Setters store the given list as is,
 * and any clamping waits for the next read.
 */
namespace DataSet
{
	public partial class BattleSkillWork : DataSetBase
	{
		/// <summary>
		/// Two-slot list whose first slot is held to 0..2000 and whose second slot is forced to 0
		/// on every read.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA017
		{
			get
			{
				// The field is replaced by SetList's result before any indexing, so a null or
				// short field is handed to SetList rather than indexed directly; the indexing on
				// the next two lines assumes the returned list holds at least two items.
				_CalcSA017 = DataSetDef.SetList(_CalcSA017, 2);
				// Max then Min clamps into 0..2000: 2500 becomes Min(2000, 2500) = 2000, -5
				// becomes Max(0, -5) = 0, and 750 stays 750. The result is written back into the
				// list, so the stored data itself changes when the property is read.
				_CalcSA017[0] = System.Math.Min(2000, System.Math.Max(0, _CalcSA017[0]));
				// With both bounds at 0, Min(0, Max(0, x)) yields 0 for every x. For example, 42
				// gives Max(0, 42) = 42 and then Min(0, 42) = 0, so this slot always reads as 0.
				_CalcSA017[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA017[1]));
				// The caller receives the list object held in the field, so edits made through it
				// change the stored values until the next read clamps them again.
				return _CalcSA017;
			}
			// No clamping happens on assignment; an out-of-range list is kept as given and only
			// corrected when the getter next runs.
			set { _CalcSA017 = value; }
		}

		/// <summary>
		/// Same limits as CalcSA017: first slot 0..2000, second slot forced to 0.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA018
		{
			get
			{
				_CalcSA018 = DataSetDef.SetList(_CalcSA018, 2);
				_CalcSA018[0] = System.Math.Min(2000, System.Math.Max(0, _CalcSA018[0]));
				_CalcSA018[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA018[1]));
				return _CalcSA018;
			}
			set { _CalcSA018 = value; }
		}

		/// <summary>
		/// Same limits again: first slot 0..2000, second slot forced to 0.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA019
		{
			get
			{
				_CalcSA019 = DataSetDef.SetList(_CalcSA019, 2);
				// For example, a stored 3000 reads back as 2000 and is left as 2000 in the list.
				_CalcSA019[0] = System.Math.Min(2000, System.Math.Max(0, _CalcSA019[0]));
				_CalcSA019[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA019[1]));
				return _CalcSA019;
			}
			set { _CalcSA019 = value; }
		}

		/// <summary>
		/// Unlike the SA017 group, this getter only passes the field through SetList and returns
		/// it, so values of any sign or size come back unchanged. The same holds for each SA1xx
		/// property below, up to CalcSA130.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA102
		{
			get
			{
				// The field is still reassigned from SetList, so the list returned and kept is the
				// one SetList produced for length 2.
				_CalcSA102 = DataSetDef.SetList(_CalcSA102, 2);
				return _CalcSA102;
			}
			// Whatever list is assigned here is what SetList receives on the next read.
			set { _CalcSA102 = value; }
		}

		/// <summary>
		/// Unclamped two-slot list, read the same way as CalcSA102.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA105
		{
			get
			{
				_CalcSA105 = DataSetDef.SetList(_CalcSA105, 2);
				return _CalcSA105;
			}
			set { _CalcSA105 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA106
		{
			get
			{
				_CalcSA106 = DataSetDef.SetList(_CalcSA106, 2);
				return _CalcSA106;
			}
			set { _CalcSA106 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA107
		{
			get
			{
				_CalcSA107 = DataSetDef.SetList(_CalcSA107, 2);
				return _CalcSA107;
			}
			set { _CalcSA107 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA108
		{
			get
			{
				_CalcSA108 = DataSetDef.SetList(_CalcSA108, 2);
				return _CalcSA108;
			}
			set { _CalcSA108 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA109
		{
			get
			{
				_CalcSA109 = DataSetDef.SetList(_CalcSA109, 2);
				return _CalcSA109;
			}
			set { _CalcSA109 = value; }
		}

		/// <summary>
		/// Unclamped two-slot list; a stored -7 or 5000000 is returned as is.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA112
		{
			get
			{
				_CalcSA112 = DataSetDef.SetList(_CalcSA112, 2);
				return _CalcSA112;
			}
			set { _CalcSA112 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA117
		{
			get
			{
				_CalcSA117 = DataSetDef.SetList(_CalcSA117, 2);
				return _CalcSA117;
			}
			set { _CalcSA117 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA118
		{
			get
			{
				_CalcSA118 = DataSetDef.SetList(_CalcSA118, 2);
				return _CalcSA118;
			}
			set { _CalcSA118 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA119
		{
			get
			{
				_CalcSA119 = DataSetDef.SetList(_CalcSA119, 2);
				return _CalcSA119;
			}
			set { _CalcSA119 = value; }
		}

		/// <summary>
		/// Unclamped two-slot list, read the same way as CalcSA102.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA120
		{
			get
			{
				_CalcSA120 = DataSetDef.SetList(_CalcSA120, 2);
				return _CalcSA120;
			}
			set { _CalcSA120 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA121
		{
			get
			{
				_CalcSA121 = DataSetDef.SetList(_CalcSA121, 2);
				return _CalcSA121;
			}
			set { _CalcSA121 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA123
		{
			get
			{
				_CalcSA123 = DataSetDef.SetList(_CalcSA123, 2);
				return _CalcSA123;
			}
			set { _CalcSA123 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA124
		{
			get
			{
				_CalcSA124 = DataSetDef.SetList(_CalcSA124, 2);
				return _CalcSA124;
			}
			set { _CalcSA124 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA125
		{
			get
			{
				_CalcSA125 = DataSetDef.SetList(_CalcSA125, 2);
				return _CalcSA125;
			}
			set { _CalcSA125 = value; }
		}

		/// <summary>
		/// Last of the unclamped SA1xx properties; the SB and SC properties below clamp both slots
		/// again.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSA130
		{
			get
			{
				_CalcSA130 = DataSetDef.SetList(_CalcSA130, 2);
				return _CalcSA130;
			}
			set { _CalcSA130 = value; }
		}

		/// <summary>
		/// First slot held to 0..999999, second slot forced to 0. CalcSB002, CalcSB003 and
		/// CalcSB103 use the same limits.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSB001
		{
			get
			{
				_CalcSB001 = DataSetDef.SetList(_CalcSB001, 2);
				// For example, 1234567 becomes 999999, -1 becomes 0, and 500000 is kept.
				_CalcSB001[0] = System.Math.Min(999999, System.Math.Max(0, _CalcSB001[0]));
				// Any value set in the second slot is overwritten with 0 here on read.
				_CalcSB001[1] = System.Math.Min(0, System.Math.Max(0, _CalcSB001[1]));
				return _CalcSB001;
			}
			set { _CalcSB001 = value; }
		}

		/// <summary>
		/// Same limits as CalcSB001: first slot 0..999999, second slot 0.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSB002
		{
			get
			{
				_CalcSB002 = DataSetDef.SetList(_CalcSB002, 2);
				_CalcSB002[0] = System.Math.Min(999999, System.Math.Max(0, _CalcSB002[0]));
				_CalcSB002[1] = System.Math.Min(0, System.Math.Max(0, _CalcSB002[1]));
				return _CalcSB002;
			}
			set { _CalcSB002 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSB003
		{
			get
			{
				_CalcSB003 = DataSetDef.SetList(_CalcSB003, 2);
				_CalcSB003[0] = System.Math.Min(999999, System.Math.Max(0, _CalcSB003[0]));
				_CalcSB003[1] = System.Math.Min(0, System.Math.Max(0, _CalcSB003[1]));
				return _CalcSB003;
			}
			set { _CalcSB003 = value; }
		}

		/// <summary>
		/// Both slots are forced to 0 on read, so whatever is stored or set is replaced with zeros
		/// at the next get.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSB004
		{
			get
			{
				_CalcSB004 = DataSetDef.SetList(_CalcSB004, 2);
				// For example, a stored 7 becomes Min(0, Max(0, 7)) = 0, and a stored -7 becomes
				// Min(0, 0) = 0.
				_CalcSB004[0] = System.Math.Min(0, System.Math.Max(0, _CalcSB004[0]));
				_CalcSB004[1] = System.Math.Min(0, System.Math.Max(0, _CalcSB004[1]));
				return _CalcSB004;
			}
			set { _CalcSB004 = value; }
		}

		/// <summary>
		/// First slot clamped to 0..99, second slot forced to 0.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSB005
		{
			get
			{
				_CalcSB005 = DataSetDef.SetList(_CalcSB005, 2);
				// For example, 150 becomes 99 and -2 becomes 0.
				_CalcSB005[0] = System.Math.Min(99, System.Math.Max(0, _CalcSB005[0]));
				_CalcSB005[1] = System.Math.Min(0, System.Math.Max(0, _CalcSB005[1]));
				return _CalcSB005;
			}
			set { _CalcSB005 = value; }
		}

		/// <summary>
		/// First slot clamped to 0..9999, second slot forced to 0.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSB006
		{
			get
			{
				_CalcSB006 = DataSetDef.SetList(_CalcSB006, 2);
				// For example, 10000 becomes 9999, and 9999 itself is kept.
				_CalcSB006[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSB006[0]));
				_CalcSB006[1] = System.Math.Min(0, System.Math.Max(0, _CalcSB006[1]));
				return _CalcSB006;
			}
			set { _CalcSB006 = value; }
		}

		/// <summary>
		/// Same limits as CalcSB001: first slot 0..999999, second slot 0.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSB103
		{
			get
			{
				_CalcSB103 = DataSetDef.SetList(_CalcSB103, 2);
				_CalcSB103[0] = System.Math.Min(999999, System.Math.Max(0, _CalcSB103[0]));
				_CalcSB103[1] = System.Math.Min(0, System.Math.Max(0, _CalcSB103[1]));
				return _CalcSB103;
			}
			set { _CalcSB103 = value; }
		}

		/// <summary>
		/// First slot clamped to 0..999, second slot forced to 0.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSB104
		{
			get
			{
				_CalcSB104 = DataSetDef.SetList(_CalcSB104, 2);
				// For example, 1000 becomes 999 while 999 is kept.
				_CalcSB104[0] = System.Math.Min(999, System.Math.Max(0, _CalcSB104[0]));
				_CalcSB104[1] = System.Math.Min(0, System.Math.Max(0, _CalcSB104[1]));
				return _CalcSB104;
			}
			set { _CalcSB104 = value; }
		}

		/// <summary>
		/// From the SC group on, the second slot keeps a 0..99 range instead of being forced to 0.
		/// Here the first slot is limited to 0..2000.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC001
		{
			get
			{
				_CalcSC001 = DataSetDef.SetList(_CalcSC001, 2);
				_CalcSC001[0] = System.Math.Min(2000, System.Math.Max(0, _CalcSC001[0]));
				// For example, 120 becomes 99, -3 becomes 0, and 50 stays 50.
				_CalcSC001[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC001[1]));
				return _CalcSC001;
			}
			set { _CalcSC001 = value; }
		}

		/// <summary>
		/// First slot 0..1000, second slot 0..99.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC002
		{
			get
			{
				_CalcSC002 = DataSetDef.SetList(_CalcSC002, 2);
				// For example, 1001 becomes 1000.
				_CalcSC002[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC002[0]));
				_CalcSC002[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC002[1]));
				return _CalcSC002;
			}
			set { _CalcSC002 = value; }
		}

		/// <summary>
		/// First slot 0..999999 and second slot 0..99. CalcSC004 uses the same limits.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC003
		{
			get
			{
				_CalcSC003 = DataSetDef.SetList(_CalcSC003, 2);
				_CalcSC003[0] = System.Math.Min(999999, System.Math.Max(0, _CalcSC003[0]));
				_CalcSC003[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC003[1]));
				return _CalcSC003;
			}
			set { _CalcSC003 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC004
		{
			get
			{
				_CalcSC004 = DataSetDef.SetList(_CalcSC004, 2);
				_CalcSC004[0] = System.Math.Min(999999, System.Math.Max(0, _CalcSC004[0]));
				_CalcSC004[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC004[1]));
				return _CalcSC004;
			}
			set { _CalcSC004 = value; }
		}

		/// <summary>
		/// First slot 0..1000, second slot 0..99, as in CalcSC002.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC005
		{
			get
			{
				_CalcSC005 = DataSetDef.SetList(_CalcSC005, 2);
				_CalcSC005[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC005[0]));
				_CalcSC005[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC005[1]));
				return _CalcSC005;
			}
			set { _CalcSC005 = value; }
		}

		/// <summary>
		/// The first slot is forced to 0 while the second keeps its 0..99 range, so only the second
		/// slot can carry a nonzero value after a read.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC006
		{
			get
			{
				_CalcSC006 = DataSetDef.SetList(_CalcSC006, 2);
				// For example, a stored 500 is replaced by Min(0, Max(0, 500)) = 0.
				_CalcSC006[0] = System.Math.Min(0, System.Math.Max(0, _CalcSC006[0]));
				_CalcSC006[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC006[1]));
				return _CalcSC006;
			}
			set { _CalcSC006 = value; }
		}

		/// <summary>
		/// First slot 0..9999, second slot 0..99.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC007
		{
			get
			{
				_CalcSC007 = DataSetDef.SetList(_CalcSC007, 2);
				_CalcSC007[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSC007[0]));
				_CalcSC007[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC007[1]));
				return _CalcSC007;
			}
			set { _CalcSC007 = value; }
		}

		/// <summary>
		/// CalcSC008 through CalcSC018 all share 0..1000 for the first slot and 0..99 for the
		/// second.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC008
		{
			get
			{
				_CalcSC008 = DataSetDef.SetList(_CalcSC008, 2);
				// For example, 2000 becomes 1000 and -10 becomes 0; the second slot maps 100 to
				// 99.
				_CalcSC008[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC008[0]));
				_CalcSC008[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC008[1]));
				return _CalcSC008;
			}
			set { _CalcSC008 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC009
		{
			get
			{
				_CalcSC009 = DataSetDef.SetList(_CalcSC009, 2);
				_CalcSC009[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC009[0]));
				_CalcSC009[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC009[1]));
				return _CalcSC009;
			}
			set { _CalcSC009 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC010
		{
			get
			{
				_CalcSC010 = DataSetDef.SetList(_CalcSC010, 2);
				_CalcSC010[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC010[0]));
				_CalcSC010[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC010[1]));
				return _CalcSC010;
			}
			set { _CalcSC010 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC011
		{
			get
			{
				_CalcSC011 = DataSetDef.SetList(_CalcSC011, 2);
				_CalcSC011[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC011[0]));
				_CalcSC011[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC011[1]));
				return _CalcSC011;
			}
			set { _CalcSC011 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC012
		{
			get
			{
				_CalcSC012 = DataSetDef.SetList(_CalcSC012, 2);
				_CalcSC012[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC012[0]));
				_CalcSC012[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC012[1]));
				return _CalcSC012;
			}
			set { _CalcSC012 = value; }
		}

		/// <summary>
		/// Same 0..1000 and 0..99 limits as CalcSC008.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC013
		{
			get
			{
				_CalcSC013 = DataSetDef.SetList(_CalcSC013, 2);
				_CalcSC013[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC013[0]));
				_CalcSC013[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC013[1]));
				return _CalcSC013;
			}
			set { _CalcSC013 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC014
		{
			get
			{
				_CalcSC014 = DataSetDef.SetList(_CalcSC014, 2);
				_CalcSC014[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC014[0]));
				_CalcSC014[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC014[1]));
				return _CalcSC014;
			}
			set { _CalcSC014 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC015
		{
			get
			{
				_CalcSC015 = DataSetDef.SetList(_CalcSC015, 2);
				_CalcSC015[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC015[0]));
				_CalcSC015[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC015[1]));
				return _CalcSC015;
			}
			set { _CalcSC015 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC016
		{
			get
			{
				_CalcSC016 = DataSetDef.SetList(_CalcSC016, 2);
				_CalcSC016[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC016[0]));
				_CalcSC016[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC016[1]));
				return _CalcSC016;
			}
			set { _CalcSC016 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC017
		{
			get
			{
				_CalcSC017 = DataSetDef.SetList(_CalcSC017, 2);
				_CalcSC017[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC017[0]));
				_CalcSC017[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC017[1]));
				return _CalcSC017;
			}
			set { _CalcSC017 = value; }
		}

		/// <summary>
		/// Last of the run with a 0..1000 first slot that began at CalcSC008.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC018
		{
			get
			{
				_CalcSC018 = DataSetDef.SetList(_CalcSC018, 2);
				_CalcSC018[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC018[0]));
				_CalcSC018[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC018[1]));
				return _CalcSC018;
			}
			set { _CalcSC018 = value; }
		}

		/// <summary>
		/// CalcSC019 through CalcSC021 raise the first slot's upper bound to 9999 and keep the
		/// second slot at 0..99.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC019
		{
			get
			{
				_CalcSC019 = DataSetDef.SetList(_CalcSC019, 2);
				// For example, 12345 becomes 9999 while 1500 is kept.
				_CalcSC019[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSC019[0]));
				_CalcSC019[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC019[1]));
				return _CalcSC019;
			}
			set { _CalcSC019 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC020
		{
			get
			{
				_CalcSC020 = DataSetDef.SetList(_CalcSC020, 2);
				_CalcSC020[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSC020[0]));
				_CalcSC020[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC020[1]));
				return _CalcSC020;
			}
			set { _CalcSC020 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC021
		{
			get
			{
				_CalcSC021 = DataSetDef.SetList(_CalcSC021, 2);
				_CalcSC021[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSC021[0]));
				_CalcSC021[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC021[1]));
				return _CalcSC021;
			}
			set { _CalcSC021 = value; }
		}

		/// <summary>
		/// CalcSC022 through CalcSC024 return to a 0..1000 first slot with a 0..99 second slot.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC022
		{
			get
			{
				_CalcSC022 = DataSetDef.SetList(_CalcSC022, 2);
				_CalcSC022[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC022[0]));
				_CalcSC022[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC022[1]));
				return _CalcSC022;
			}
			set { _CalcSC022 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC023
		{
			get
			{
				_CalcSC023 = DataSetDef.SetList(_CalcSC023, 2);
				_CalcSC023[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC023[0]));
				_CalcSC023[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC023[1]));
				return _CalcSC023;
			}
			set { _CalcSC023 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC024
		{
			get
			{
				_CalcSC024 = DataSetDef.SetList(_CalcSC024, 2);
				_CalcSC024[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC024[0]));
				_CalcSC024[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC024[1]));
				return _CalcSC024;
			}
			set { _CalcSC024 = value; }
		}

		/// <summary>
		/// CalcSC025 through CalcSC028 use 0..9999 for the first slot and 0..99 for the second.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC025
		{
			get
			{
				_CalcSC025 = DataSetDef.SetList(_CalcSC025, 2);
				_CalcSC025[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSC025[0]));
				_CalcSC025[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC025[1]));
				return _CalcSC025;
			}
			set { _CalcSC025 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC026
		{
			get
			{
				_CalcSC026 = DataSetDef.SetList(_CalcSC026, 2);
				_CalcSC026[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSC026[0]));
				_CalcSC026[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC026[1]));
				return _CalcSC026;
			}
			set { _CalcSC026 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC027
		{
			get
			{
				_CalcSC027 = DataSetDef.SetList(_CalcSC027, 2);
				_CalcSC027[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSC027[0]));
				_CalcSC027[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC027[1]));
				return _CalcSC027;
			}
			set { _CalcSC027 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC028
		{
			get
			{
				_CalcSC028 = DataSetDef.SetList(_CalcSC028, 2);
				_CalcSC028[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSC028[0]));
				_CalcSC028[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC028[1]));
				return _CalcSC028;
			}
			set { _CalcSC028 = value; }
		}

		/// <summary>
		/// First slot 0..999999, the widest range in the SC group, and second slot 0..99.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC029
		{
			get
			{
				_CalcSC029 = DataSetDef.SetList(_CalcSC029, 2);
				// For example, 1000000 becomes 999999 and -1 becomes 0.
				_CalcSC029[0] = System.Math.Min(999999, System.Math.Max(0, _CalcSC029[0]));
				_CalcSC029[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC029[1]));
				return _CalcSC029;
			}
			set { _CalcSC029 = value; }
		}

		/// <summary>
		/// CalcSC030 and CalcSC031 use 0..9999 for the first slot and 0..99 for the second.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC030
		{
			get
			{
				_CalcSC030 = DataSetDef.SetList(_CalcSC030, 2);
				_CalcSC030[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSC030[0]));
				_CalcSC030[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC030[1]));
				return _CalcSC030;
			}
			set { _CalcSC030 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC031
		{
			get
			{
				_CalcSC031 = DataSetDef.SetList(_CalcSC031, 2);
				_CalcSC031[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSC031[0]));
				_CalcSC031[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC031[1]));
				return _CalcSC031;
			}
			set { _CalcSC031 = value; }
		}

		/// <summary>
		/// CalcSC032 through CalcSC035 force the first slot to 0 and keep the second slot at 0..99,
		/// like CalcSC006.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC032
		{
			get
			{
				_CalcSC032 = DataSetDef.SetList(_CalcSC032, 2);
				// Any stored first-slot value, positive or negative, reads back as 0.
				_CalcSC032[0] = System.Math.Min(0, System.Math.Max(0, _CalcSC032[0]));
				_CalcSC032[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC032[1]));
				return _CalcSC032;
			}
			set { _CalcSC032 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC033
		{
			get
			{
				_CalcSC033 = DataSetDef.SetList(_CalcSC033, 2);
				_CalcSC033[0] = System.Math.Min(0, System.Math.Max(0, _CalcSC033[0]));
				_CalcSC033[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC033[1]));
				return _CalcSC033;
			}
			set { _CalcSC033 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC034
		{
			get
			{
				_CalcSC034 = DataSetDef.SetList(_CalcSC034, 2);
				_CalcSC034[0] = System.Math.Min(0, System.Math.Max(0, _CalcSC034[0]));
				_CalcSC034[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC034[1]));
				return _CalcSC034;
			}
			set { _CalcSC034 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC035
		{
			get
			{
				_CalcSC035 = DataSetDef.SetList(_CalcSC035, 2);
				_CalcSC035[0] = System.Math.Min(0, System.Math.Max(0, _CalcSC035[0]));
				_CalcSC035[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC035[1]));
				return _CalcSC035;
			}
			set { _CalcSC035 = value; }
		}

		/// <summary>
		/// CalcSC036 through CalcSC039 limit the first slot to 0..400 and the second to 0..99.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC036
		{
			get
			{
				_CalcSC036 = DataSetDef.SetList(_CalcSC036, 2);
				// For example, 401 becomes 400, 400 is kept, and -1 becomes 0.
				_CalcSC036[0] = System.Math.Min(400, System.Math.Max(0, _CalcSC036[0]));
				_CalcSC036[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC036[1]));
				return _CalcSC036;
			}
			set { _CalcSC036 = value; }
		}

		/// <summary>
		/// Same 0..400 and 0..99 limits as CalcSC036.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC037
		{
			get
			{
				_CalcSC037 = DataSetDef.SetList(_CalcSC037, 2);
				_CalcSC037[0] = System.Math.Min(400, System.Math.Max(0, _CalcSC037[0]));
				_CalcSC037[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC037[1]));
				return _CalcSC037;
			}
			set { _CalcSC037 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC038
		{
			get
			{
				_CalcSC038 = DataSetDef.SetList(_CalcSC038, 2);
				_CalcSC038[0] = System.Math.Min(400, System.Math.Max(0, _CalcSC038[0]));
				_CalcSC038[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC038[1]));
				return _CalcSC038;
			}
			set { _CalcSC038 = value; }
		}

		[System.Runtime.Serialization.IgnoreDataMember]
		public System.Collections.Generic.List<int> CalcSC039
		{
			get
			{
				_CalcSC039 = DataSetDef.SetList(_CalcSC039, 2);
				// The clamped value is stored back into the list, so a later read of the same list
				// sees 400 rather than the original larger number.
				_CalcSC039[0] = System.Math.Min(400, System.Math.Max(0, _CalcSC039[0]));
				_CalcSC039[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC039[1]));
				return _CalcSC039;
			}
			// As with every setter here, the list is stored unchanged and clamped only when the
			// getter next runs.
			set { _CalcSC039 = value; }
		}
	}
}
