/*
 * Exposes two-slot integer lists on BattleSkillWork, each read through a getter that passes its
 * backing field to DataSetDef.SetList with length 2, stores the result back, and usually clamps
 * both slots before returning that same list. SC040–SC071 bound slot 1 to 0–99 and slot 0 to 400,
 * 500 or 1000; SC105–SC161 do no clamping; SE001–SE024 use per-property limits, several of them 0.
 * Clamping happens only on read: setters keep the assigned reference as is, so an out-of-range
 * value lasts until the next get rewrites it in place. All properties carry IgnoreDataMember, so
 * data-contract serialization skips them.
 */
using System.Collections.Generic;

namespace DataSet
{
    public partial class BattleSkillWork : DataSetBase
    {
        /// <summary>
        /// IgnoreDataMember excludes this property from data-contract serialization, so a
        /// serializer never runs the clamping getter or the raw setter below.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC040
        {
            // Order matters: SetList runs first and its result is assigned back to the field,
            // because the following statements index [0] and [1] and so rely on that list having
            // at least two entries. Each slot is then clamped with Min(upper, Max(0, v)): for slot
            // 0 here, -5 becomes Max(0,-5)=0 then Min(400,0)=0, and 450 becomes Max(0,450)=450
            // then Min(400,450)=400; slot 1 is held to 0–99 the same way. The clamped values are
            // written into the list itself, not a copy.
            get { _CalcSC040 = DataSetDef.SetList(_CalcSC040, 2); _CalcSC040[0] = System.Math.Min(400, System.Math.Max(0, _CalcSC040[0])); _CalcSC040[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC040[1])); return _CalcSC040; }
            // The setter stores the given reference without clamping or normalizing it, so the
            // list keeps any out-of-range values and any length until the getter is next read;
            // since no copy is made, that later read clamps the caller's own list object.
            set { _CalcSC040 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC041
        {
            // Same two-step read as CalcSC040, with slot 0 capped at 400 and slot 1 at 99; a value
            // of 120 in slot 1 comes back as 99.
            get { _CalcSC041 = DataSetDef.SetList(_CalcSC041, 2); _CalcSC041[0] = System.Math.Min(400, System.Math.Max(0, _CalcSC041[0])); _CalcSC041[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC041[1])); return _CalcSC041; }
            set { _CalcSC041 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC042
        {
            // From here through CalcSC051 the ceiling for slot 0 rises to 500 while slot 1 stays
            // at 0–99; for example [730, 12] is read back as [500, 12], and the 500 remains stored
            // in the list afterwards.
            get { _CalcSC042 = DataSetDef.SetList(_CalcSC042, 2); _CalcSC042[0] = System.Math.Min(500, System.Math.Max(0, _CalcSC042[0])); _CalcSC042[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC042[1])); return _CalcSC042; }
            set { _CalcSC042 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC043
        {
            // Identical bounds to CalcSC042 (0–500 and 0–99); each property owns its own backing
            // field, so clamping one list never touches another.
            get { _CalcSC043 = DataSetDef.SetList(_CalcSC043, 2); _CalcSC043[0] = System.Math.Min(500, System.Math.Max(0, _CalcSC043[0])); _CalcSC043[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC043[1])); return _CalcSC043; }
            set { _CalcSC043 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC044
        {
            get { _CalcSC044 = DataSetDef.SetList(_CalcSC044, 2); _CalcSC044[0] = System.Math.Min(500, System.Math.Max(0, _CalcSC044[0])); _CalcSC044[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC044[1])); return _CalcSC044; }
            set { _CalcSC044 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC045
        {
            get { _CalcSC045 = DataSetDef.SetList(_CalcSC045, 2); _CalcSC045[0] = System.Math.Min(500, System.Math.Max(0, _CalcSC045[0])); _CalcSC045[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC045[1])); return _CalcSC045; }
            set { _CalcSC045 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC046
        {
            // Negative values are raised to 0 in both slots, so [-1, -1] reads as [0, 0]; Math.Max
            // and Math.Min on int cannot overflow, so even int.MinValue ends up at 0 and
            // int.MaxValue at the ceiling.
            get { _CalcSC046 = DataSetDef.SetList(_CalcSC046, 2); _CalcSC046[0] = System.Math.Min(500, System.Math.Max(0, _CalcSC046[0])); _CalcSC046[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC046[1])); return _CalcSC046; }
            set { _CalcSC046 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC047
        {
            get { _CalcSC047 = DataSetDef.SetList(_CalcSC047, 2); _CalcSC047[0] = System.Math.Min(500, System.Math.Max(0, _CalcSC047[0])); _CalcSC047[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC047[1])); return _CalcSC047; }
            set { _CalcSC047 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC048
        {
            get { _CalcSC048 = DataSetDef.SetList(_CalcSC048, 2); _CalcSC048[0] = System.Math.Min(500, System.Math.Max(0, _CalcSC048[0])); _CalcSC048[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC048[1])); return _CalcSC048; }
            set { _CalcSC048 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC049
        {
            get { _CalcSC049 = DataSetDef.SetList(_CalcSC049, 2); _CalcSC049[0] = System.Math.Min(500, System.Math.Max(0, _CalcSC049[0])); _CalcSC049[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC049[1])); return _CalcSC049; }
            set { _CalcSC049 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC050
        {
            get { _CalcSC050 = DataSetDef.SetList(_CalcSC050, 2); _CalcSC050[0] = System.Math.Min(500, System.Math.Max(0, _CalcSC050[0])); _CalcSC050[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC050[1])); return _CalcSC050; }
            set { _CalcSC050 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC051
        {
            get { _CalcSC051 = DataSetDef.SetList(_CalcSC051, 2); _CalcSC051[0] = System.Math.Min(500, System.Math.Max(0, _CalcSC051[0])); _CalcSC051[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC051[1])); return _CalcSC051; }
            set { _CalcSC051 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC052
        {
            // CalcSC052 through CalcSC061 widen slot 0 to 0–1000 with slot 1 still 0–99; 1500
            // reads as 1000, while 999 is kept as it is.
            get { _CalcSC052 = DataSetDef.SetList(_CalcSC052, 2); _CalcSC052[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC052[0])); _CalcSC052[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC052[1])); return _CalcSC052; }
            set { _CalcSC052 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC053
        {
            get { _CalcSC053 = DataSetDef.SetList(_CalcSC053, 2); _CalcSC053[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC053[0])); _CalcSC053[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC053[1])); return _CalcSC053; }
            set { _CalcSC053 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC054
        {
            get { _CalcSC054 = DataSetDef.SetList(_CalcSC054, 2); _CalcSC054[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC054[0])); _CalcSC054[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC054[1])); return _CalcSC054; }
            set { _CalcSC054 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC055
        {
            get { _CalcSC055 = DataSetDef.SetList(_CalcSC055, 2); _CalcSC055[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC055[0])); _CalcSC055[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC055[1])); return _CalcSC055; }
            set { _CalcSC055 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC056
        {
            // Slot 1 is bounded to 99 in every SC property that clamps, so a list such as [800,
            // 100] reads as [800, 99] here.
            get { _CalcSC056 = DataSetDef.SetList(_CalcSC056, 2); _CalcSC056[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC056[0])); _CalcSC056[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC056[1])); return _CalcSC056; }
            set { _CalcSC056 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC057
        {
            get { _CalcSC057 = DataSetDef.SetList(_CalcSC057, 2); _CalcSC057[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC057[0])); _CalcSC057[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC057[1])); return _CalcSC057; }
            set { _CalcSC057 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC058
        {
            get { _CalcSC058 = DataSetDef.SetList(_CalcSC058, 2); _CalcSC058[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC058[0])); _CalcSC058[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC058[1])); return _CalcSC058; }
            set { _CalcSC058 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC059
        {
            get { _CalcSC059 = DataSetDef.SetList(_CalcSC059, 2); _CalcSC059[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC059[0])); _CalcSC059[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC059[1])); return _CalcSC059; }
            set { _CalcSC059 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC060
        {
            get { _CalcSC060 = DataSetDef.SetList(_CalcSC060, 2); _CalcSC060[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC060[0])); _CalcSC060[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC060[1])); return _CalcSC060; }
            set { _CalcSC060 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC061
        {
            get { _CalcSC061 = DataSetDef.SetList(_CalcSC061, 2); _CalcSC061[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSC061[0])); _CalcSC061[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC061[1])); return _CalcSC061; }
            set { _CalcSC061 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC070
        {
            // CalcSC070 and CalcSC071 return to the 0–400 ceiling used by CalcSC040 and CalcSC041,
            // with slot 1 again limited to 0–99.
            get { _CalcSC070 = DataSetDef.SetList(_CalcSC070, 2); _CalcSC070[0] = System.Math.Min(400, System.Math.Max(0, _CalcSC070[0])); _CalcSC070[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC070[1])); return _CalcSC070; }
            set { _CalcSC070 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC071
        {
            get { _CalcSC071 = DataSetDef.SetList(_CalcSC071, 2); _CalcSC071[0] = System.Math.Min(400, System.Math.Max(0, _CalcSC071[0])); _CalcSC071[1] = System.Math.Min(99, System.Math.Max(0, _CalcSC071[1])); return _CalcSC071; }
            set { _CalcSC071 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC105
        {
            // From CalcSC105 onward through CalcSC161 the getter only passes the field through
            // SetList, stores the result and returns it; no Min/Max step runs, so any range limits
            // on these values must come from callers or from SetList itself.
            get { _CalcSC105 = DataSetDef.SetList(_CalcSC105, 2); return _CalcSC105; }
            set { _CalcSC105 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC106
        {
            // Same unclamped read as CalcSC105; this getter does not ensure either slot is
            // non-negative or bounded.
            get { _CalcSC106 = DataSetDef.SetList(_CalcSC106, 2); return _CalcSC106; }
            set { _CalcSC106 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC111
        {
            get { _CalcSC111 = DataSetDef.SetList(_CalcSC111, 2); return _CalcSC111; }
            set { _CalcSC111 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC117
        {
            get { _CalcSC117 = DataSetDef.SetList(_CalcSC117, 2); return _CalcSC117; }
            set { _CalcSC117 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC119
        {
            get { _CalcSC119 = DataSetDef.SetList(_CalcSC119, 2); return _CalcSC119; }
            set { _CalcSC119 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC120
        {
            get { _CalcSC120 = DataSetDef.SetList(_CalcSC120, 2); return _CalcSC120; }
            set { _CalcSC120 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC121
        {
            get { _CalcSC121 = DataSetDef.SetList(_CalcSC121, 2); return _CalcSC121; }
            set { _CalcSC121 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC122
        {
            get { _CalcSC122 = DataSetDef.SetList(_CalcSC122, 2); return _CalcSC122; }
            set { _CalcSC122 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC123
        {
            get { _CalcSC123 = DataSetDef.SetList(_CalcSC123, 2); return _CalcSC123; }
            set { _CalcSC123 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC124
        {
            // No clamp means no write-back either: apart from the SetList assignment, reading
            // CalcSC124 leaves the stored values untouched.
            get { _CalcSC124 = DataSetDef.SetList(_CalcSC124, 2); return _CalcSC124; }
            set { _CalcSC124 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC125
        {
            get { _CalcSC125 = DataSetDef.SetList(_CalcSC125, 2); return _CalcSC125; }
            set { _CalcSC125 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC126
        {
            get { _CalcSC126 = DataSetDef.SetList(_CalcSC126, 2); return _CalcSC126; }
            set { _CalcSC126 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC127
        {
            get { _CalcSC127 = DataSetDef.SetList(_CalcSC127, 2); return _CalcSC127; }
            set { _CalcSC127 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC128
        {
            get { _CalcSC128 = DataSetDef.SetList(_CalcSC128, 2); return _CalcSC128; }
            set { _CalcSC128 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC129
        {
            get { _CalcSC129 = DataSetDef.SetList(_CalcSC129, 2); return _CalcSC129; }
            set { _CalcSC129 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC157
        {
            // CalcSC157 through CalcSC161 follow the same unclamped read as CalcSC105: the field
            // is replaced by the SetList result and returned with no bounds applied.
            get { _CalcSC157 = DataSetDef.SetList(_CalcSC157, 2); return _CalcSC157; }
            set { _CalcSC157 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC158
        {
            get { _CalcSC158 = DataSetDef.SetList(_CalcSC158, 2); return _CalcSC158; }
            set { _CalcSC158 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC159
        {
            get { _CalcSC159 = DataSetDef.SetList(_CalcSC159, 2); return _CalcSC159; }
            set { _CalcSC159 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC160
        {
            get { _CalcSC160 = DataSetDef.SetList(_CalcSC160, 2); return _CalcSC160; }
            set { _CalcSC160 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSC161
        {
            get { _CalcSC161 = DataSetDef.SetList(_CalcSC161, 2); return _CalcSC161; }
            set { _CalcSC161 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE001
        {
            // The SE group mostly uses 999 as the slot 1 ceiling instead of 99; here slot 0 allows
            // up to 999999, so 1200000 reads as 999999, and a slot 1 value of 1500 reads as 999.
            get { _CalcSE001 = DataSetDef.SetList(_CalcSE001, 2); _CalcSE001[0] = System.Math.Min(999999, System.Math.Max(0, _CalcSE001[0])); _CalcSE001[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE001[1])); return _CalcSE001; }
            set { _CalcSE001 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE002
        {
            // An upper bound of 0 with a lower bound of 0 makes slot 0 always read as 0: Min(0,
            // Max(0, 37)) = Min(0, 37) = 0, and the zero is written back, so whatever was set in
            // slot 0 is replaced on the first read. Slot 1 still keeps 0–999.
            get { _CalcSE002 = DataSetDef.SetList(_CalcSE002, 2); _CalcSE002[0] = System.Math.Min(0, System.Math.Max(0, _CalcSE002[0])); _CalcSE002[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE002[1])); return _CalcSE002; }
            set { _CalcSE002 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE003
        {
            get { _CalcSE003 = DataSetDef.SetList(_CalcSE003, 2); _CalcSE003[0] = System.Math.Min(999999, System.Math.Max(0, _CalcSE003[0])); _CalcSE003[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE003[1])); return _CalcSE003; }
            set { _CalcSE003 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE004
        {
            // CalcSE004 through CalcSE009 share this rule: slot 0 is forced to 0 on every read and
            // only slot 1 carries a value, within 0–999.
            get { _CalcSE004 = DataSetDef.SetList(_CalcSE004, 2); _CalcSE004[0] = System.Math.Min(0, System.Math.Max(0, _CalcSE004[0])); _CalcSE004[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE004[1])); return _CalcSE004; }
            set { _CalcSE004 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE005
        {
            get { _CalcSE005 = DataSetDef.SetList(_CalcSE005, 2); _CalcSE005[0] = System.Math.Min(0, System.Math.Max(0, _CalcSE005[0])); _CalcSE005[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE005[1])); return _CalcSE005; }
            set { _CalcSE005 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE006
        {
            get { _CalcSE006 = DataSetDef.SetList(_CalcSE006, 2); _CalcSE006[0] = System.Math.Min(0, System.Math.Max(0, _CalcSE006[0])); _CalcSE006[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE006[1])); return _CalcSE006; }
            set { _CalcSE006 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE007
        {
            get { _CalcSE007 = DataSetDef.SetList(_CalcSE007, 2); _CalcSE007[0] = System.Math.Min(0, System.Math.Max(0, _CalcSE007[0])); _CalcSE007[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE007[1])); return _CalcSE007; }
            set { _CalcSE007 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE008
        {
            get { _CalcSE008 = DataSetDef.SetList(_CalcSE008, 2); _CalcSE008[0] = System.Math.Min(0, System.Math.Max(0, _CalcSE008[0])); _CalcSE008[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE008[1])); return _CalcSE008; }
            set { _CalcSE008 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE009
        {
            get { _CalcSE009 = DataSetDef.SetList(_CalcSE009, 2); _CalcSE009[0] = System.Math.Min(0, System.Math.Max(0, _CalcSE009[0])); _CalcSE009[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE009[1])); return _CalcSE009; }
            set { _CalcSE009 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE010
        {
            // CalcSE010 breaks the run with a small slot 0 range of 0–10; 11 reads as 10 and -3 as
            // 0.
            get { _CalcSE010 = DataSetDef.SetList(_CalcSE010, 2); _CalcSE010[0] = System.Math.Min(10, System.Math.Max(0, _CalcSE010[0])); _CalcSE010[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE010[1])); return _CalcSE010; }
            set { _CalcSE010 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE011
        {
            // CalcSE011 goes back to forcing slot 0 to 0 while bounding slot 1 to 0–999.
            get { _CalcSE011 = DataSetDef.SetList(_CalcSE011, 2); _CalcSE011[0] = System.Math.Min(0, System.Math.Max(0, _CalcSE011[0])); _CalcSE011[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE011[1])); return _CalcSE011; }
            set { _CalcSE011 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE012
        {
            // CalcSE012 to CalcSE014 bound slot 0 to 0–400 and slot 1 to 0–999, so [401, 1000]
            // reads as [400, 999].
            get { _CalcSE012 = DataSetDef.SetList(_CalcSE012, 2); _CalcSE012[0] = System.Math.Min(400, System.Math.Max(0, _CalcSE012[0])); _CalcSE012[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE012[1])); return _CalcSE012; }
            set { _CalcSE012 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE013
        {
            get { _CalcSE013 = DataSetDef.SetList(_CalcSE013, 2); _CalcSE013[0] = System.Math.Min(400, System.Math.Max(0, _CalcSE013[0])); _CalcSE013[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE013[1])); return _CalcSE013; }
            set { _CalcSE013 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE014
        {
            get { _CalcSE014 = DataSetDef.SetList(_CalcSE014, 2); _CalcSE014[0] = System.Math.Min(400, System.Math.Max(0, _CalcSE014[0])); _CalcSE014[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE014[1])); return _CalcSE014; }
            set { _CalcSE014 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE015
        {
            // CalcSE015 differs from its SE neighbours in both slots: slot 0 reaches 1000 but slot
            // 1 is held to 0–99, matching the SC052 group, so a slot 1 value of 500 that a
            // neighbour would keep reads here as 99.
            get { _CalcSE015 = DataSetDef.SetList(_CalcSE015, 2); _CalcSE015[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSE015[0])); _CalcSE015[1] = System.Math.Min(99, System.Math.Max(0, _CalcSE015[1])); return _CalcSE015; }
            set { _CalcSE015 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE016
        {
            // CalcSE016 and CalcSE017 return to 0–400 for slot 0 and 0–999 for slot 1.
            get { _CalcSE016 = DataSetDef.SetList(_CalcSE016, 2); _CalcSE016[0] = System.Math.Min(400, System.Math.Max(0, _CalcSE016[0])); _CalcSE016[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE016[1])); return _CalcSE016; }
            set { _CalcSE016 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE017
        {
            get { _CalcSE017 = DataSetDef.SetList(_CalcSE017, 2); _CalcSE017[0] = System.Math.Min(400, System.Math.Max(0, _CalcSE017[0])); _CalcSE017[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE017[1])); return _CalcSE017; }
            set { _CalcSE017 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE018
        {
            // Slot 0 is bounded to 0–9999 here; 10000 reads as 9999.
            get { _CalcSE018 = DataSetDef.SetList(_CalcSE018, 2); _CalcSE018[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSE018[0])); _CalcSE018[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE018[1])); return _CalcSE018; }
            set { _CalcSE018 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE019
        {
            // Slot 0 goes up to 2000; 2500 becomes 2000 on read, and slot 1 stays within 0–999.
            get { _CalcSE019 = DataSetDef.SetList(_CalcSE019, 2); _CalcSE019[0] = System.Math.Min(2000, System.Math.Max(0, _CalcSE019[0])); _CalcSE019[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE019[1])); return _CalcSE019; }
            set { _CalcSE019 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE020
        {
            // Here slot 0 has the smaller ceiling, 99, while slot 1 keeps 999; [150, 150] reads as
            // [99, 150].
            get { _CalcSE020 = DataSetDef.SetList(_CalcSE020, 2); _CalcSE020[0] = System.Math.Min(99, System.Math.Max(0, _CalcSE020[0])); _CalcSE020[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE020[1])); return _CalcSE020; }
            set { _CalcSE020 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE021
        {
            // Both slots share the 0–999 range, so each is clamped by the same bound.
            get { _CalcSE021 = DataSetDef.SetList(_CalcSE021, 2); _CalcSE021[0] = System.Math.Min(999, System.Math.Max(0, _CalcSE021[0])); _CalcSE021[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE021[1])); return _CalcSE021; }
            set { _CalcSE021 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE022
        {
            // Reverse of CalcSE002: slot 0 keeps 0–999 but slot 1 is bounded by Min(0, Max(0, v))
            // and so is always read and stored back as 0; [12, 34] reads as [12, 0].
            get { _CalcSE022 = DataSetDef.SetList(_CalcSE022, 2); _CalcSE022[0] = System.Math.Min(999, System.Math.Max(0, _CalcSE022[0])); _CalcSE022[1] = System.Math.Min(0, System.Math.Max(0, _CalcSE022[1])); return _CalcSE022; }
            set { _CalcSE022 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE023
        {
            // CalcSE023 and CalcSE024 cap slot 0 at 500 and slot 1 at 999; 600 in slot 0 becomes
            // 500.
            get { _CalcSE023 = DataSetDef.SetList(_CalcSE023, 2); _CalcSE023[0] = System.Math.Min(500, System.Math.Max(0, _CalcSE023[0])); _CalcSE023[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE023[1])); return _CalcSE023; }
            set { _CalcSE023 = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE024
        {
            // Because each getter mutates and returns the live list, two reads in a row give the
            // same values, and a change made through the returned list is seen by the next read,
            // after being clamped again.
            get { _CalcSE024 = DataSetDef.SetList(_CalcSE024, 2); _CalcSE024[0] = System.Math.Min(500, System.Math.Max(0, _CalcSE024[0])); _CalcSE024[1] = System.Math.Min(999, System.Math.Max(0, _CalcSE024[1])); return _CalcSE024; }
            set { _CalcSE024 = value; }
        }
    }
}
