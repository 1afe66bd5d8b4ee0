/*
 * Keeps a battle-skill work object's calculation values as two-element integer lists, plus two
 * coefficient objects. Each getter repairs its backing field before returning it and stores the
 * repaired value back. Each list getter passes its field through DataSetDef.SetList with length 2
 * and keeps the result. Some list getters then clamp element 0, or elements 0 and 1, into a fixed
 * range and write the clamped numbers into the list. Setters store whatever they are given, so
 * range rules take effect on the next read rather than on assignment. Each property carries
 * IgnoreDataMember, which keeps it out of data-contract serialization.
 */
using System.Collections.Generic;
using System;

namespace DataSet
{
    /** スキル効果一時変数 (スキルと計算関数が参照する計算結果の残り) */
	public partial class BattleSkillWork : DataSetBase
	{
        /// <summary>
        /// A null field is replaced by a new AbilityBaseLP, which is stored before it is returned.
        /// Repeated reads therefore give the same instance. Assigning null only makes the next read
        /// create a fresh default object.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public AbilityBaseLP statusCoeffAC { get { return _statusCoeffAC = _statusCoeffAC ?? new AbilityBaseLP(); } set { _statusCoeffAC = value; } }
        /// <summary>
        /// Created lazily the same way as statusCoeffAC but through its own field. The two
        /// coefficient objects are distinct instances unless a caller assigns the same object to
        /// both.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public AbilityBaseLP statusCoeffAC2 { get { return _statusCoeffAC2 = _statusCoeffAC2 ?? new AbilityBaseLP(); } set { _statusCoeffAC2 = value; } }
        /*---------------------------------------------------------------------------------------*/
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB005 { get { _CalcAB005 = DataSetDef.SetList(_CalcAB005,2); _CalcAB005[0] = Math.Min(9999, Math.Max(1, _CalcAB005[0])); _CalcAB005[1] = Math.Min(99, Math.Max(1, _CalcAB005[1])); return _CalcAB005; } set { _CalcAB005 = value; } }
        /// <summary>
        /// Element 0 is clamped to 1..9999 and element 1 to 1..99, the same bounds as CalcAB005
        /// above. Max applies the floor and Min the ceiling, so a stored [0, 150] reads back as [1,
        /// 99] and [12000, 5] as [9999, 5]. The clamped numbers are written into the list, so the
        /// read itself changes stored state.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB006 { get { _CalcAB006 = DataSetDef.SetList(_CalcAB006,2); _CalcAB006[0] = Math.Min(9999, Math.Max(1, _CalcAB006[0])); _CalcAB006[1] = Math.Min(99, Math.Max(1, _CalcAB006[1])); return _CalcAB006; } set { _CalcAB006 = value; } }
        /// <summary>
        /// Element 0 may be 0 here, held to 0..1000, while element 1 keeps 1..99, so [-5, 0] reads
        /// back as [0, 1]. Writing CalcAB007[0] = -5 runs this getter first and then stores -5. The
        /// out-of-range value stays until the next read clamps it.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB007 { get { _CalcAB007 = DataSetDef.SetList(_CalcAB007,2); _CalcAB007[0] = Math.Min(1000, Math.Max(0, _CalcAB007[0])); _CalcAB007[1] = Math.Min(99, Math.Max(1, _CalcAB007[1])); return _CalcAB007; } set { _CalcAB007 = value; } }
        /// <summary>
        /// Same bounds as CalcAB007. The setter does no checks, so assigning new List&lt;int&gt; {
        /// 1500, 200 } leaves those numbers stored until the next read returns [1000, 99].
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB008 { get { _CalcAB008 = DataSetDef.SetList(_CalcAB008,2); _CalcAB008[0] = Math.Min(1000, Math.Max(0, _CalcAB008[0])); _CalcAB008[1] = Math.Min(99, Math.Max(1, _CalcAB008[1])); return _CalcAB008; } set { _CalcAB008 = value; } }
        /// <summary>
        /// Indexing positions 0 and 1 right after SetList relies on that call yielding at least two
        /// elements. A shorter list would make this read throw ArgumentOutOfRangeException before
        /// anything is returned.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB009 { get { _CalcAB009 = DataSetDef.SetList(_CalcAB009,2); _CalcAB009[0] = Math.Min(1000, Math.Max(0, _CalcAB009[0])); _CalcAB009[1] = Math.Min(99, Math.Max(1, _CalcAB009[1])); return _CalcAB009; } set { _CalcAB009 = value; } }
        /// <summary>
        /// Element 0 has a ceiling of 999 rather than the 9999 or 1000 used above, so 1000 reads
        /// back as 999 and 0 as 1. Element 1 stays within 1..99.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB010 { get { _CalcAB010 = DataSetDef.SetList(_CalcAB010,2); _CalcAB010[0] = Math.Min(999, Math.Max(1, _CalcAB010[0])); _CalcAB010[1] = Math.Min(99, Math.Max(1, _CalcAB010[1])); return _CalcAB010; } set { _CalcAB010 = value; } }
        /// <summary>
        /// Same 1..999 and 1..99 bounds as CalcAB010. A stored [2000, 0] reads back as [999, 1],
        /// and a value already in range, such as [500, 50], is left as it is.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB011 { get { _CalcAB011 = DataSetDef.SetList(_CalcAB011,2); _CalcAB011[0] = Math.Min(999, Math.Max(1, _CalcAB011[0])); _CalcAB011[1] = Math.Min(99, Math.Max(1, _CalcAB011[1])); return _CalcAB011; } set { _CalcAB011 = value; } }
        /// <summary>
        /// This and the remaining AB lists skip clamping: the getter only stores and returns
        /// SetList's result. Negative or very large entries are therefore not bounded here, unlike
        /// CalcAB005 to CalcAB011.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB012 { get { _CalcAB012 = DataSetDef.SetList(_CalcAB012,2); return _CalcAB012; } set { _CalcAB012 = value; } }
        /// <summary>
        /// Assigning a fresh list through the setter and then reading it gives back SetList's
        /// treatment of that list. No element in it is compared against any bound.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB013 { get { _CalcAB013 = DataSetDef.SetList(_CalcAB013,2); return _CalcAB013; } set { _CalcAB013 = value; } }
        /// <summary>
        /// The field is reassigned on every read. A list reference taken before a later set or read
        /// may not be the object this property holds afterwards.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB014 { get { _CalcAB014 = DataSetDef.SetList(_CalcAB014,2); return _CalcAB014; } set { _CalcAB014 = value; } }
        /// <summary>
        /// Its getter has the same two steps as CalcAB014: normalise through SetList with length 2,
        /// store, return. Changing the length here would change what indices callers can rely on.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB015 { get { _CalcAB015 = DataSetDef.SetList(_CalcAB015,2); return _CalcAB015; } set { _CalcAB015 = value; } }
        /// <summary>
        /// Assigning null is accepted. The next read hands null to SetList, and whatever that
        /// returns becomes both the stored field and the result.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB016 { get { _CalcAB016 = DataSetDef.SetList(_CalcAB016,2); return _CalcAB016; } set { _CalcAB016 = value; } }
        /// <summary>
        /// Last of the AB lists, and like CalcAB012 to CalcAB016 it has no range rule. Only the
        /// first seven AB lists bound their elements.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB017 { get { _CalcAB017 = DataSetDef.SetList(_CalcAB017,2); return _CalcAB017; } set { _CalcAB017 = value; } }
        /*---------------------------------------------------------------------------------------*/
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC001 { get { _CalcAC001 = DataSetDef.SetList(_CalcAC001,2); return _CalcAC001; } set { _CalcAC001 = value; } }
        /// <summary>
        /// No AC list clamps its elements. Each getter just normalises the field through SetList
        /// and stores the result, so a value written into these lists meets no range check on the
        /// way back.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC002 { get { _CalcAC002 = DataSetDef.SetList(_CalcAC002,2); return _CalcAC002; } set { _CalcAC002 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC003 { get { _CalcAC003 = DataSetDef.SetList(_CalcAC003,2); return _CalcAC003; } set { _CalcAC003 = value; } }
        /// <summary>
        /// A caller that needs a bound on these numbers must apply it itself. The getter adds
        /// nothing after SetList, unlike the clamped AB, AD and AG lists.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC004 { get { _CalcAC004 = DataSetDef.SetList(_CalcAC004,2); return _CalcAC004; } set { _CalcAC004 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC005 { get { _CalcAC005 = DataSetDef.SetList(_CalcAC005,2); return _CalcAC005; } set { _CalcAC005 = value; } }
        /// <summary>
        /// Even with no clamp the getter has a side effect: it writes SetList's return into the
        /// field. A watch or log that reads this property can therefore change stored state.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC006 { get { _CalcAC006 = DataSetDef.SetList(_CalcAC006,2); return _CalcAC006; } set { _CalcAC006 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC007 { get { _CalcAC007 = DataSetDef.SetList(_CalcAC007,2); return _CalcAC007; } set { _CalcAC007 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC008 { get { _CalcAC008 = DataSetDef.SetList(_CalcAC008,2); return _CalcAC008; } set { _CalcAC008 = value; } }
        /// <summary>
        /// Reading twice in a row runs SetList twice on the same field. The second call receives
        /// what the first one stored rather than the value originally assigned.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC009 { get { _CalcAC009 = DataSetDef.SetList(_CalcAC009,2); return _CalcAC009; } set { _CalcAC009 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC010 { get { _CalcAC010 = DataSetDef.SetList(_CalcAC010,2); return _CalcAC010; } set { _CalcAC010 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC011 { get { _CalcAC011 = DataSetDef.SetList(_CalcAC011,2); return _CalcAC011; } set { _CalcAC011 = value; } }
        /// <summary>
        /// An element write such as CalcAC012[1] = 7 goes through the getter first. The 7 therefore
        /// lands in the list the field holds after SetList, not in whichever list was assigned
        /// before.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC012 { get { _CalcAC012 = DataSetDef.SetList(_CalcAC012,2); return _CalcAC012; } set { _CalcAC012 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC013 { get { _CalcAC013 = DataSetDef.SetList(_CalcAC013,2); return _CalcAC013; } set { _CalcAC013 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC014 { get { _CalcAC014 = DataSetDef.SetList(_CalcAC014,2); return _CalcAC014; } set { _CalcAC014 = value; } }
        /// <summary>
        /// The setter and getter both use the same backing field, so a value set here is the one
        /// the next read passes to SetList.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC015 { get { _CalcAC015 = DataSetDef.SetList(_CalcAC015,2); return _CalcAC015; } set { _CalcAC015 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC016 { get { _CalcAC016 = DataSetDef.SetList(_CalcAC016,2); return _CalcAC016; } set { _CalcAC016 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC017 { get { _CalcAC017 = DataSetDef.SetList(_CalcAC017,2); return _CalcAC017; } set { _CalcAC017 = value; } }
        /// <summary>
        /// The setter stores the list reference with no length check. A one-element list stays as
        /// set until the next read passes it to SetList with length 2 and keeps what comes back.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC018 { get { _CalcAC018 = DataSetDef.SetList(_CalcAC018,2); return _CalcAC018; } set { _CalcAC018 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC019 { get { _CalcAC019 = DataSetDef.SetList(_CalcAC019,2); return _CalcAC019; } set { _CalcAC019 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC020 { get { _CalcAC020 = DataSetDef.SetList(_CalcAC020,2); return _CalcAC020; } set { _CalcAC020 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC021 { get { _CalcAC021 = DataSetDef.SetList(_CalcAC021,2); return _CalcAC021; } set { _CalcAC021 = value; } }
        /// <summary>
        /// Like every other list getter here, it asks SetList for length 2, so the two-element
        /// shape is the same across the AB, AC, AD, AG, D, E and F groups.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC022 { get { _CalcAC022 = DataSetDef.SetList(_CalcAC022,2); return _CalcAC022; } set { _CalcAC022 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC023 { get { _CalcAC023 = DataSetDef.SetList(_CalcAC023,2); return _CalcAC023; } set { _CalcAC023 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC024 { get { _CalcAC024 = DataSetDef.SetList(_CalcAC024,2); return _CalcAC024; } set { _CalcAC024 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC025 { get { _CalcAC025 = DataSetDef.SetList(_CalcAC025,2); return _CalcAC025; } set { _CalcAC025 = value; } }
        /// <summary>
        /// Same unclamped pattern as the AC lists before it. Positions 0 and 1 are returned without
        /// any floor or ceiling.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC027 { get { _CalcAC027 = DataSetDef.SetList(_CalcAC027,2); return _CalcAC027; } set { _CalcAC027 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC028 { get { _CalcAC028 = DataSetDef.SetList(_CalcAC028,2); return _CalcAC028; } set { _CalcAC028 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC029 { get { _CalcAC029 = DataSetDef.SetList(_CalcAC029,2); return _CalcAC029; } set { _CalcAC029 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC030 { get { _CalcAC030 = DataSetDef.SetList(_CalcAC030,2); return _CalcAC030; } set { _CalcAC030 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC031 { get { _CalcAC031 = DataSetDef.SetList(_CalcAC031,2); return _CalcAC031; } set { _CalcAC031 = value; } }
        /// <summary>
        /// Entries may be negative here because no Max is applied. A stored [-20, -1] is not raised
        /// to 0 by this getter.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC032 { get { _CalcAC032 = DataSetDef.SetList(_CalcAC032,2); return _CalcAC032; } set { _CalcAC032 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC033 { get { _CalcAC033 = DataSetDef.SetList(_CalcAC033,2); return _CalcAC033; } set { _CalcAC033 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC034 { get { _CalcAC034 = DataSetDef.SetList(_CalcAC034,2); return _CalcAC034; } set { _CalcAC034 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC035 { get { _CalcAC035 = DataSetDef.SetList(_CalcAC035,2); return _CalcAC035; } set { _CalcAC035 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC036 { get { _CalcAC036 = DataSetDef.SetList(_CalcAC036,2); return _CalcAC036; } set { _CalcAC036 = value; } }
        /// <summary>
        /// Entries may also be large. Without a Min, 100000 in position 0 is returned as stored,
        /// unlike the 9999 cap on CalcAB005.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC037 { get { _CalcAC037 = DataSetDef.SetList(_CalcAC037,2); return _CalcAC037; } set { _CalcAC037 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC038 { get { _CalcAC038 = DataSetDef.SetList(_CalcAC038,2); return _CalcAC038; } set { _CalcAC038 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC039 { get { _CalcAC039 = DataSetDef.SetList(_CalcAC039,2); return _CalcAC039; } set { _CalcAC039 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC040 { get { _CalcAC040 = DataSetDef.SetList(_CalcAC040,2); return _CalcAC040; } set { _CalcAC040 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC041 { get { _CalcAC041 = DataSetDef.SetList(_CalcAC041,2); return _CalcAC041; } set { _CalcAC041 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC042 { get { _CalcAC042 = DataSetDef.SetList(_CalcAC042,2); return _CalcAC042; } set { _CalcAC042 = value; } }
        /// <summary>
        /// Reads and writes go through one field shared by getter and setter. Interleaving a set
        /// with a pending element write on the old reference leaves that write on the replaced
        /// list.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC043 { get { _CalcAC043 = DataSetDef.SetList(_CalcAC043,2); return _CalcAC043; } set { _CalcAC043 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC044 { get { _CalcAC044 = DataSetDef.SetList(_CalcAC044,2); return _CalcAC044; } set { _CalcAC044 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC045 { get { _CalcAC045 = DataSetDef.SetList(_CalcAC045,2); return _CalcAC045; } set { _CalcAC045 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC046 { get { _CalcAC046 = DataSetDef.SetList(_CalcAC046,2); return _CalcAC046; } set { _CalcAC046 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC047 { get { _CalcAC047 = DataSetDef.SetList(_CalcAC047,2); return _CalcAC047; } set { _CalcAC047 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC048 { get { _CalcAC048 = DataSetDef.SetList(_CalcAC048,2); return _CalcAC048; } set { _CalcAC048 = value; } }
        /// <summary>
        /// Follows CalcAC048 in the same shape. Each AC list keeps its own backing field, so
        /// writing to one list never changes another.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC050 { get { _CalcAC050 = DataSetDef.SetList(_CalcAC050,2); return _CalcAC050; } set { _CalcAC050 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC051 { get { _CalcAC051 = DataSetDef.SetList(_CalcAC051,2); return _CalcAC051; } set { _CalcAC051 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC052 { get { _CalcAC052 = DataSetDef.SetList(_CalcAC052,2); return _CalcAC052; } set { _CalcAC052 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC053 { get { _CalcAC053 = DataSetDef.SetList(_CalcAC053,2); return _CalcAC053; } set { _CalcAC053 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC054 { get { _CalcAC054 = DataSetDef.SetList(_CalcAC054,2); return _CalcAC054; } set { _CalcAC054 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC055 { get { _CalcAC055 = DataSetDef.SetList(_CalcAC055,2); return _CalcAC055; } set { _CalcAC055 = value; } }
        /// <summary>
        /// Unclamped like the rest of the AC group. Reading it returns the field after SetList,
        /// with both positions as stored.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC056 { get { _CalcAC056 = DataSetDef.SetList(_CalcAC056,2); return _CalcAC056; } set { _CalcAC056 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC057 { get { _CalcAC057 = DataSetDef.SetList(_CalcAC057,2); return _CalcAC057; } set { _CalcAC057 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC058 { get { _CalcAC058 = DataSetDef.SetList(_CalcAC058,2); return _CalcAC058; } set { _CalcAC058 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC059 { get { _CalcAC059 = DataSetDef.SetList(_CalcAC059,2); return _CalcAC059; } set { _CalcAC059 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC060 { get { _CalcAC060 = DataSetDef.SetList(_CalcAC060,2); return _CalcAC060; } set { _CalcAC060 = value; } }
        /// <summary>
        /// The getter returns the stored list object itself rather than a copy made here. Element
        /// writes by a caller therefore change what the next read sees.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC061 { get { _CalcAC061 = DataSetDef.SetList(_CalcAC061,2); return _CalcAC061; } set { _CalcAC061 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC062 { get { _CalcAC062 = DataSetDef.SetList(_CalcAC062,2); return _CalcAC062; } set { _CalcAC062 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC063 { get { _CalcAC063 = DataSetDef.SetList(_CalcAC063,2); return _CalcAC063; } set { _CalcAC063 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC064 { get { _CalcAC064 = DataSetDef.SetList(_CalcAC064,2); return _CalcAC064; } set { _CalcAC064 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC065 { get { _CalcAC065 = DataSetDef.SetList(_CalcAC065,2); return _CalcAC065; } set { _CalcAC065 = value; } }
        /// <summary>
        /// Last AC list. Like every AC getter, it bounds nothing, so range rules for these values
        /// are not enforced in this class.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAC066 { get { _CalcAC066 = DataSetDef.SetList(_CalcAC066,2); return _CalcAC066; } set { _CalcAC066 = value; } }
        /*---------------------------------------------------------------------------------------*/
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAD001 { get { _CalcAD001 = DataSetDef.SetList(_CalcAD001,2); return _CalcAD001; } set { _CalcAD001 = value; } }
        /// <summary>
        /// Unclamped like the AC lists. Only CalcAD012 and CalcAD013 in the AD group bound an
        /// element, and both bound only position 0.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAD002 { get { _CalcAD002 = DataSetDef.SetList(_CalcAD002,2); return _CalcAD002; } set { _CalcAD002 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAD004 { get { _CalcAD004 = DataSetDef.SetList(_CalcAD004,2); return _CalcAD004; } set { _CalcAD004 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAD005 { get { _CalcAD005 = DataSetDef.SetList(_CalcAD005,2); return _CalcAD005; } set { _CalcAD005 = value; } }
        /// <summary>
        /// Normalised through SetList with length 2 and stored. Both positions keep whatever value
        /// was written, including negatives.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAD006 { get { _CalcAD006 = DataSetDef.SetList(_CalcAD006,2); return _CalcAD006; } set { _CalcAD006 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAD007 { get { _CalcAD007 = DataSetDef.SetList(_CalcAD007,2); return _CalcAD007; } set { _CalcAD007 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAD008 { get { _CalcAD008 = DataSetDef.SetList(_CalcAD008,2); return _CalcAD008; } set { _CalcAD008 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAD009 { get { _CalcAD009 = DataSetDef.SetList(_CalcAD009,2); return _CalcAD009; } set { _CalcAD009 = value; } }
        /// <summary>
        /// Has the same unbounded getter as the AD lists before it. Only the two lists after
        /// CalcAD011 add a clamp.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAD010 { get { _CalcAD010 = DataSetDef.SetList(_CalcAD010,2); return _CalcAD010; } set { _CalcAD010 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAD011 { get { _CalcAD011 = DataSetDef.SetList(_CalcAD011,2); return _CalcAD011; } set { _CalcAD011 = value; } }
        /// <summary>
        /// Only element 0 is clamped, to 0..9999. Element 1 is returned exactly as stored, so [-3,
        /// -3] reads back as [0, -3].
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAD012 { get { _CalcAD012 = DataSetDef.SetList(_CalcAD012,2); _CalcAD012[0] = Math.Min(9999, Math.Max(0, _CalcAD012[0])); return _CalcAD012; } set { _CalcAD012 = value; } }
        /// <summary>
        /// Element 0 is held to 0..500, a much lower ceiling than CalcAD012, so 750 reads back as
        /// 500 and -1 as 0. Element 1 is left unchecked.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAD013 { get { _CalcAD013 = DataSetDef.SetList(_CalcAD013,2); _CalcAD013[0] = Math.Min(500, Math.Max(0, _CalcAD013[0])); return _CalcAD013; } set { _CalcAD013 = value; } }
        /*---------------------------------------------------------------------------------------*/
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAG001 { get { _CalcAG001 = DataSetDef.SetList(_CalcAG001,2); _CalcAG001[0] = Math.Min(1000, Math.Max(0, _CalcAG001[0])); return _CalcAG001; } set { _CalcAG001 = value; } }
        /// <summary>
        /// The one AG list without a clamp. Element 0 keeps any value here, while the other AG
        /// lists cap it at 0..1000.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAG002 { get { _CalcAG002 = DataSetDef.SetList(_CalcAG002,2); return _CalcAG002; } set { _CalcAG002 = value; } }
        /// <summary>
        /// Element 0 is held to 0..1000 like CalcAG001 and CalcAG004, so -1 reads back as 0 and
        /// 1001 as 1000. Element 1 is not touched by this getter.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAG003 { get { _CalcAG003 = DataSetDef.SetList(_CalcAG003,2); _CalcAG003[0] = Math.Min(1000, Math.Max(0, _CalcAG003[0])); return _CalcAG003; } set { _CalcAG003 = value; } }
        /// <summary>
        /// Same 0..1000 bound as CalcAG003. Since only position 0 is indexed, the clamp needs just
        /// one element to exist after SetList, though two are requested.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAG004 { get { _CalcAG004 = DataSetDef.SetList(_CalcAG004,2); _CalcAG004[0] = Math.Min(1000, Math.Max(0, _CalcAG004[0])); return _CalcAG004; } set { _CalcAG004 = value; } }
        /*---------------------------------------------------------------------------------------*/
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcD0101 { get { _CalcD0101 = DataSetDef.SetList(_CalcD0101,2); return _CalcD0101; } set { _CalcD0101 = value; } }
        /// <summary>
        /// The D lists carry no clamp. Their values reach callers exactly as SetList leaves them,
        /// with both positions free of any floor or ceiling.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcD0102 { get { _CalcD0102 = DataSetDef.SetList(_CalcD0102,2); return _CalcD0102; } set { _CalcD0102 = value; } }
        /// <summary>
        /// Same unbounded getter as CalcD0101 and CalcD0102. Each D list has its own field, so the
        /// four hold independent values.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcD0201 { get { _CalcD0201 = DataSetDef.SetList(_CalcD0201,2); return _CalcD0201; } set { _CalcD0201 = value; } }
        /// <summary>
        /// Last D list. Reading it stores SetList's result back into the field, as every list
        /// getter in this class does.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcD0202 { get { _CalcD0202 = DataSetDef.SetList(_CalcD0202,2); return _CalcD0202; } set { _CalcD0202 = value; } }
        /*---------------------------------------------------------------------------------------*/
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcE0000 { get { _CalcE0000 = DataSetDef.SetList(_CalcE0000,2); return _CalcE0000; } set { _CalcE0000 = value; } }
        /// <summary>
        /// No clamp in the E group. Only CalcE0203 and CalcE0204 differ from the other lists, in
        /// the arguments they pass to SetList.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcE0101 { get { _CalcE0101 = DataSetDef.SetList(_CalcE0101,2); return _CalcE0101; } set { _CalcE0101 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcE0102 { get { _CalcE0102 = DataSetDef.SetList(_CalcE0102,2); return _CalcE0102; } set { _CalcE0102 = value; } }
        /// <summary>
        /// Uses the two-argument SetList call like CalcE0000 to CalcE0202. Its result is stored and
        /// returned with no bound applied.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcE0201 { get { _CalcE0201 = DataSetDef.SetList(_CalcE0201,2); return _CalcE0201; } set { _CalcE0201 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcE0202 { get { _CalcE0202 = DataSetDef.SetList(_CalcE0202,2); return _CalcE0202; } set { _CalcE0202 = value; } }
        /// <summary>
        /// Unlike every list except CalcE0204, this one calls SetList with an extra argument of -1.
        /// Removing that argument would switch it to the two-argument form the other lists use and
        /// change what SetList is asked to do.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcE0203 { get { _CalcE0203 = DataSetDef.SetList(_CalcE0203,2,-1); return _CalcE0203; } set { _CalcE0203 = value; } }
        /// <summary>
        /// Shares the -1 argument with CalcE0203. Like every E list it has no clamp, so the
        /// returned values are exactly what SetList yields.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcE0204 { get { _CalcE0204 = DataSetDef.SetList(_CalcE0204,2,-1); return _CalcE0204; } set { _CalcE0204 = value; } }
        /*---------------------------------------------------------------------------------------*/
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0001 { get { _CalcF0001 = DataSetDef.SetList(_CalcF0001,2); return _CalcF0001; } set { _CalcF0001 = value; } }
        /// <summary>
        /// No F list clamps its elements. Each getter normalises the field with SetList length 2,
        /// stores it and returns it, so positions 0 and 1 carry any int.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0011 { get { _CalcF0011 = DataSetDef.SetList(_CalcF0011,2); return _CalcF0011; } set { _CalcF0011 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0101 { get { _CalcF0101 = DataSetDef.SetList(_CalcF0101,2); return _CalcF0101; } set { _CalcF0101 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0102 { get { _CalcF0102 = DataSetDef.SetList(_CalcF0102,2); return _CalcF0102; } set { _CalcF0102 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0103 { get { _CalcF0103 = DataSetDef.SetList(_CalcF0103,2); return _CalcF0103; } set { _CalcF0103 = value; } }
        /// <summary>
        /// Reading has the usual side effect of storing SetList's result. Even a list that is only
        /// inspected is replaced in the field.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0104 { get { _CalcF0104 = DataSetDef.SetList(_CalcF0104,2); return _CalcF0104; } set { _CalcF0104 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0105 { get { _CalcF0105 = DataSetDef.SetList(_CalcF0105,2); return _CalcF0105; } set { _CalcF0105 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0106 { get { _CalcF0106 = DataSetDef.SetList(_CalcF0106,2); return _CalcF0106; } set { _CalcF0106 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0107 { get { _CalcF0107 = DataSetDef.SetList(_CalcF0107,2); return _CalcF0107; } set { _CalcF0107 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0108 { get { _CalcF0108 = DataSetDef.SetList(_CalcF0108,2); return _CalcF0108; } set { _CalcF0108 = value; } }
        /// <summary>
        /// Element writes through this property land in the list it holds after the getter runs. An
        /// earlier reference to a replaced list no longer affects it.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0109 { get { _CalcF0109 = DataSetDef.SetList(_CalcF0109,2); return _CalcF0109; } set { _CalcF0109 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0201 { get { _CalcF0201 = DataSetDef.SetList(_CalcF0201,2); return _CalcF0201; } set { _CalcF0201 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0301 { get { _CalcF0301 = DataSetDef.SetList(_CalcF0301,2); return _CalcF0301; } set { _CalcF0301 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0401 { get { _CalcF0401 = DataSetDef.SetList(_CalcF0401,2); return _CalcF0401; } set { _CalcF0401 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0402 { get { _CalcF0402 = DataSetDef.SetList(_CalcF0402,2); return _CalcF0402; } set { _CalcF0402 = value; } }
        /// <summary>
        /// Same unbounded two-element pattern. A negative or very large value written here comes
        /// back unchanged by this getter.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0501 { get { _CalcF0501 = DataSetDef.SetList(_CalcF0501,2); return _CalcF0501; } set { _CalcF0501 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0502 { get { _CalcF0502 = DataSetDef.SetList(_CalcF0502,2); return _CalcF0502; } set { _CalcF0502 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0601 { get { _CalcF0601 = DataSetDef.SetList(_CalcF0601,2); return _CalcF0601; } set { _CalcF0601 = value; } }
        /// <summary>
        /// Assigning null is allowed. The next read passes null to SetList and keeps whatever that
        /// returns.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0901 { get { _CalcF0901 = DataSetDef.SetList(_CalcF0901,2); return _CalcF0901; } set { _CalcF0901 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF0902 { get { _CalcF0902 = DataSetDef.SetList(_CalcF0902,2); return _CalcF0902; } set { _CalcF0902 = value; } }
        /*---------------------------------------------------------------------------------------*/
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1404 { get { _CalcF1404 = DataSetDef.SetList(_CalcF1404,2); return _CalcF1404; } set { _CalcF1404 = value; } }
        /// <summary>
        /// Unclamped like the F lists before it. The getter only normalises and stores, so both
        /// positions hold the values last written.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1405 { get { _CalcF1405 = DataSetDef.SetList(_CalcF1405,2); return _CalcF1405; } set { _CalcF1405 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1601 { get { _CalcF1601 = DataSetDef.SetList(_CalcF1601,2); return _CalcF1601; } set { _CalcF1601 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1602 { get { _CalcF1602 = DataSetDef.SetList(_CalcF1602,2); return _CalcF1602; } set { _CalcF1602 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1603 { get { _CalcF1603 = DataSetDef.SetList(_CalcF1603,2); return _CalcF1603; } set { _CalcF1603 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1604 { get { _CalcF1604 = DataSetDef.SetList(_CalcF1604,2); return _CalcF1604; } set { _CalcF1604 = value; } }
        /// <summary>
        /// Each F list has its own backing field, so writing CalcF1605 never changes CalcF1604 or
        /// CalcF1606.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1605 { get { _CalcF1605 = DataSetDef.SetList(_CalcF1605,2); return _CalcF1605; } set { _CalcF1605 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1606 { get { _CalcF1606 = DataSetDef.SetList(_CalcF1606,2); return _CalcF1606; } set { _CalcF1606 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1607 { get { _CalcF1607 = DataSetDef.SetList(_CalcF1607,2); return _CalcF1607; } set { _CalcF1607 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1608 { get { _CalcF1608 = DataSetDef.SetList(_CalcF1608,2); return _CalcF1608; } set { _CalcF1608 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1609 { get { _CalcF1609 = DataSetDef.SetList(_CalcF1609,2); return _CalcF1609; } set { _CalcF1609 = value; } }
        /// <summary>
        /// The setter performs no length or range checks. A list of any size is stored until the
        /// next read runs SetList on it.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1610 { get { _CalcF1610 = DataSetDef.SetList(_CalcF1610,2); return _CalcF1610; } set { _CalcF1610 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1611 { get { _CalcF1611 = DataSetDef.SetList(_CalcF1611,2); return _CalcF1611; } set { _CalcF1611 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1612 { get { _CalcF1612 = DataSetDef.SetList(_CalcF1612,2); return _CalcF1612; } set { _CalcF1612 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1701 { get { _CalcF1701 = DataSetDef.SetList(_CalcF1701,2); return _CalcF1701; } set { _CalcF1701 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1702 { get { _CalcF1702 = DataSetDef.SetList(_CalcF1702,2); return _CalcF1702; } set { _CalcF1702 = value; } }
        /// <summary>
        /// Reading twice passes the already-stored result back into SetList. The second read works
        /// on the first read's output.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1703 { get { _CalcF1703 = DataSetDef.SetList(_CalcF1703,2); return _CalcF1703; } set { _CalcF1703 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1704 { get { _CalcF1704 = DataSetDef.SetList(_CalcF1704,2); return _CalcF1704; } set { _CalcF1704 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1705 { get { _CalcF1705 = DataSetDef.SetList(_CalcF1705,2); return _CalcF1705; } set { _CalcF1705 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1706 { get { _CalcF1706 = DataSetDef.SetList(_CalcF1706,2); return _CalcF1706; } set { _CalcF1706 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1707 { get { _CalcF1707 = DataSetDef.SetList(_CalcF1707,2); return _CalcF1707; } set { _CalcF1707 = value; } }
        /// <summary>
        /// Same unbounded getter. Position 0 may be 0 or below here, unlike the 1 floor that
        /// CalcAB005 and CalcAB006 apply.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1801 { get { _CalcF1801 = DataSetDef.SetList(_CalcF1801,2); return _CalcF1801; } set { _CalcF1801 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1802 { get { _CalcF1802 = DataSetDef.SetList(_CalcF1802,2); return _CalcF1802; } set { _CalcF1802 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1803 { get { _CalcF1803 = DataSetDef.SetList(_CalcF1803,2); return _CalcF1803; } set { _CalcF1803 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1804 { get { _CalcF1804 = DataSetDef.SetList(_CalcF1804,2); return _CalcF1804; } set { _CalcF1804 = value; } }
        /// <summary>
        /// Returns the stored list object, so a caller's element writes are visible on the next
        /// read of this property.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1805 { get { _CalcF1805 = DataSetDef.SetList(_CalcF1805,2); return _CalcF1805; } set { _CalcF1805 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1806 { get { _CalcF1806 = DataSetDef.SetList(_CalcF1806,2); return _CalcF1806; } set { _CalcF1806 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1807 { get { _CalcF1807 = DataSetDef.SetList(_CalcF1807,2); return _CalcF1807; } set { _CalcF1807 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1901 { get { _CalcF1901 = DataSetDef.SetList(_CalcF1901,2); return _CalcF1901; } set { _CalcF1901 = value; } }
        /// <summary>
        /// Last list of the class. Like every list after CalcAG004, it only normalises through
        /// SetList, so any bound on its values has to be kept by whoever writes them.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcF1902 { get { _CalcF1902 = DataSetDef.SetList(_CalcF1902,2); return _CalcF1902; } set { _CalcF1902 = value; } }
	}
}//namespace DataSet
