/*
 * Presents a run of two-element integer lists on BattleSkillWork. Each getter first passes its
 * backing field through DataSetDef.SetList with a length of 2 and assigns the result back to the
 * field. Most getters then clamp one or both elements into a fixed range, and the clamped values
 * are written into that same stored list, so a read also normalizes what is kept. Setters store
 * whatever list they receive without checks, so range rules take hold only on the next get. Every
 * property here is marked IgnoreDataMember, so data contract serialization does not go through
 * these getters or their clamps.
 */
using System;
using System.Collections.Generic;

namespace DataSet {
    public partial class BattleSkillWork : DataSetBase {
        /// <summary>
        /// IgnoreDataMember keeps this computed view out of DataContract serialization, so a
        /// serializer pass neither reads through the getter nor triggers the clamping that the
        /// getter performs.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE025 {
            get {
                // The SetList result is stored back into the field before any indexing. The two
                // index reads below assume that result holds at least two elements, since
                // List<int> throws ArgumentOutOfRangeException for an index at or past Count.
                _CalcSE025 = DataSetDef.SetList(_CalcSE025, 2);
                // Clamps element 0 to 0..1000. Max lifts negatives to 0, then Min caps the top.
                // For example, 1500 becomes Max(0,1500)=1500 and then Min(1000,1500)=1000, while
                // -20 becomes Max(0,-20)=0 and stays 0.
                _CalcSE025[0] = Math.Min(1000, Math.Max(0, _CalcSE025[0]));
                // Element 1 uses a ceiling of 999 rather than 1000, so the two slots of this list
                // have different upper bounds: 999 stays 999, and 1000 reads back as 999.
                _CalcSE025[1] = Math.Min(999, Math.Max(0, _CalcSE025[1]));
                // Returns the field's list reference itself, not a copy. A caller that changes its
                // elements edits the stored values directly, and those edits are clamped again
                // only on the next get.
                return _CalcSE025;
            }
            // Stores the given reference as it is, including null or a list of any length. No
            // validation happens here, because range and length handling live entirely in the
            // getter.
            set { _CalcSE025 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE026 {
            get {
                _CalcSE026 = DataSetDef.SetList(_CalcSE026, 2);
                // CalcSE026 uses exactly the bounds of CalcSE025: 0..1000 for element 0 and 0..999
                // for element 1.
                _CalcSE026[0] = Math.Min(1000, Math.Max(0, _CalcSE026[0]));
                _CalcSE026[1] = Math.Min(999, Math.Max(0, _CalcSE026[1]));
                return _CalcSE026;
            }
            set { _CalcSE026 = value; }
        }

        /// <summary>
        /// The properties from here through CalcSE033 share the same get/set shape as above and
        /// differ only in the literal bounds passed to Min and Max.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE027 {
            get {
                _CalcSE027 = DataSetDef.SetList(_CalcSE027, 2);
                // Element 0 widens to 0..999999 here, and element 1 shares that ceiling, so
                // 1234567 in either slot reads back as 999999 and -1 reads back as 0.
                _CalcSE027[0] = Math.Min(999999, Math.Max(0, _CalcSE027[0]));
                _CalcSE027[1] = Math.Min(999999, Math.Max(0, _CalcSE027[1]));
                return _CalcSE027;
            }
            set { _CalcSE027 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE028 {
            get {
                _CalcSE028 = DataSetDef.SetList(_CalcSE028, 2);
                // CalcSE028 through CalcSE033 keep element 0 at 0..999999 but limit element 1 to
                // 0..99.
                _CalcSE028[0] = Math.Min(999999, Math.Max(0, _CalcSE028[0]));
                // For example, 250 in element 1 gives Min(99, Max(0,250)) = 99, while 42 passes
                // through unchanged.
                _CalcSE028[1] = Math.Min(99, Math.Max(0, _CalcSE028[1]));
                return _CalcSE028;
            }
            set { _CalcSE028 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE029 {
            get {
                _CalcSE029 = DataSetDef.SetList(_CalcSE029, 2);
                _CalcSE029[0] = Math.Min(999999, Math.Max(0, _CalcSE029[0]));
                // The Max-then-Min order matters only for the result's direction of correction:
                // Max handles values below 0 and Min handles those above 99, and a value inside
                // both bounds is left untouched by either call.
                _CalcSE029[1] = Math.Min(99, Math.Max(0, _CalcSE029[1]));
                return _CalcSE029;
            }
            set { _CalcSE029 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE030 {
            get {
                _CalcSE030 = DataSetDef.SetList(_CalcSE030, 2);
                _CalcSE030[0] = Math.Min(999999, Math.Max(0, _CalcSE030[0]));
                _CalcSE030[1] = Math.Min(99, Math.Max(0, _CalcSE030[1]));
                // Both writes happen before the return, so at the moment the list is handed back
                // its two slots lie within 0..999999 and 0..99 respectively.
                return _CalcSE030;
            }
            set { _CalcSE030 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE031 {
            get {
                _CalcSE031 = DataSetDef.SetList(_CalcSE031, 2);
                _CalcSE031[0] = Math.Min(999999, Math.Max(0, _CalcSE031[0]));
                _CalcSE031[1] = Math.Min(99, Math.Max(0, _CalcSE031[1]));
                return _CalcSE031;
            }
            set { _CalcSE031 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE032 {
            get {
                _CalcSE032 = DataSetDef.SetList(_CalcSE032, 2);
                _CalcSE032[0] = Math.Min(999999, Math.Max(0, _CalcSE032[0]));
                // Same bounds as CalcSE028: a stored pair {2000000, 100} reads back as {999999,
                // 99}.
                _CalcSE032[1] = Math.Min(99, Math.Max(0, _CalcSE032[1]));
                return _CalcSE032;
            }
            set { _CalcSE032 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE033 {
            get {
                _CalcSE033 = DataSetDef.SetList(_CalcSE033, 2);
                _CalcSE033[0] = Math.Min(999999, Math.Max(0, _CalcSE033[0]));
                _CalcSE033[1] = Math.Min(99, Math.Max(0, _CalcSE033[1]));
                return _CalcSE033;
            }
            set { _CalcSE033 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSE034 {
            get {
                _CalcSE034 = DataSetDef.SetList(_CalcSE034, 2);
                // CalcSE034 narrows element 0 to 0..30, so 45 reads back as 30 and -3 reads back
                // as 0.
                _CalcSE034[0] = Math.Min(30, Math.Max(0, _CalcSE034[0]));
                // Both bounds here are 0, so element 1 reads back as 0 whatever was stored. For
                // example, 7 becomes Max(0,7)=7 and then Min(0,7)=0.
                _CalcSE034[1] = Math.Min(0, Math.Max(0, _CalcSE034[1]));
                return _CalcSE034;
            }
            set { _CalcSE034 = value; }
        }

        /// <summary>
        /// From CalcDE014 through CalcSF001, the get/set shape is unchanged, but both Min and Max
        /// use 0 for both elements.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE014 {
            get {
                _CalcDE014 = DataSetDef.SetList(_CalcDE014, 2);
                // With 0 as both the lower and upper bound, Max(0,x) is at least 0 and Min(0,
                // that) is at most 0, so the slot becomes exactly 0 for any stored x, negative or
                // positive.
                _CalcDE014[0] = Math.Min(0, Math.Max(0, _CalcDE014[0]));
                // Element 1 gets the same 0..0 treatment, so after any get both slots of the
                // stored list hold 0.
                _CalcDE014[1] = Math.Min(0, Math.Max(0, _CalcDE014[1]));
                return _CalcDE014;
            }
            set { _CalcDE014 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE017 {
            get {
                _CalcDE017 = DataSetDef.SetList(_CalcDE017, 2);
                _CalcDE017[0] = Math.Min(0, Math.Max(0, _CalcDE017[0]));
                _CalcDE017[1] = Math.Min(0, Math.Max(0, _CalcDE017[1]));
                return _CalcDE017;
            }
            set { _CalcDE017 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE018 {
            get {
                _CalcDE018 = DataSetDef.SetList(_CalcDE018, 2);
                _CalcDE018[0] = Math.Min(0, Math.Max(0, _CalcDE018[0]));
                _CalcDE018[1] = Math.Min(0, Math.Max(0, _CalcDE018[1]));
                return _CalcDE018;
            }
            set { _CalcDE018 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE019 {
            get {
                _CalcDE019 = DataSetDef.SetList(_CalcDE019, 2);
                _CalcDE019[0] = Math.Min(0, Math.Max(0, _CalcDE019[0]));
                _CalcDE019[1] = Math.Min(0, Math.Max(0, _CalcDE019[1]));
                return _CalcDE019;
            }
            set { _CalcDE019 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE020 {
            get {
                _CalcDE020 = DataSetDef.SetList(_CalcDE020, 2);
                // A pair set through CalcDE020 does not survive a read through it: after setting
                // {5, 8}, the get returns a list holding {0, 0}, and the field keeps that zeroed
                // list.
                _CalcDE020[0] = Math.Min(0, Math.Max(0, _CalcDE020[0]));
                _CalcDE020[1] = Math.Min(0, Math.Max(0, _CalcDE020[1]));
                return _CalcDE020;
            }
            set { _CalcDE020 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE021 {
            get {
                _CalcDE021 = DataSetDef.SetList(_CalcDE021, 2);
                _CalcDE021[0] = Math.Min(0, Math.Max(0, _CalcDE021[0]));
                _CalcDE021[1] = Math.Min(0, Math.Max(0, _CalcDE021[1]));
                return _CalcDE021;
            }
            set { _CalcDE021 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE023 {
            get {
                _CalcDE023 = DataSetDef.SetList(_CalcDE023, 2);
                _CalcDE023[0] = Math.Min(0, Math.Max(0, _CalcDE023[0]));
                _CalcDE023[1] = Math.Min(0, Math.Max(0, _CalcDE023[1]));
                return _CalcDE023;
            }
            set { _CalcDE023 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE029 {
            get {
                _CalcDE029 = DataSetDef.SetList(_CalcDE029, 2);
                _CalcDE029[0] = Math.Min(0, Math.Max(0, _CalcDE029[0]));
                _CalcDE029[1] = Math.Min(0, Math.Max(0, _CalcDE029[1]));
                return _CalcDE029;
            }
            set { _CalcDE029 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE030 {
            get {
                _CalcDE030 = DataSetDef.SetList(_CalcDE030, 2);
                _CalcDE030[0] = Math.Min(0, Math.Max(0, _CalcDE030[0]));
                _CalcDE030[1] = Math.Min(0, Math.Max(0, _CalcDE030[1]));
                return _CalcDE030;
            }
            set { _CalcDE030 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE031 {
            get {
                _CalcDE031 = DataSetDef.SetList(_CalcDE031, 2);
                _CalcDE031[0] = Math.Min(0, Math.Max(0, _CalcDE031[0]));
                _CalcDE031[1] = Math.Min(0, Math.Max(0, _CalcDE031[1]));
                return _CalcDE031;
            }
            set { _CalcDE031 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE032 {
            get {
                _CalcDE032 = DataSetDef.SetList(_CalcDE032, 2);
                // Like the other DE properties, this getter writes its zeros into the field's
                // list, so a later read of the field sees 0 in both slots.
                _CalcDE032[0] = Math.Min(0, Math.Max(0, _CalcDE032[0]));
                _CalcDE032[1] = Math.Min(0, Math.Max(0, _CalcDE032[1]));
                return _CalcDE032;
            }
            set { _CalcDE032 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE033 {
            get {
                _CalcDE033 = DataSetDef.SetList(_CalcDE033, 2);
                _CalcDE033[0] = Math.Min(0, Math.Max(0, _CalcDE033[0]));
                _CalcDE033[1] = Math.Min(0, Math.Max(0, _CalcDE033[1]));
                return _CalcDE033;
            }
            set { _CalcDE033 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE034 {
            get {
                _CalcDE034 = DataSetDef.SetList(_CalcDE034, 2);
                _CalcDE034[0] = Math.Min(0, Math.Max(0, _CalcDE034[0]));
                _CalcDE034[1] = Math.Min(0, Math.Max(0, _CalcDE034[1]));
                return _CalcDE034;
            }
            set { _CalcDE034 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE035 {
            get {
                _CalcDE035 = DataSetDef.SetList(_CalcDE035, 2);
                _CalcDE035[0] = Math.Min(0, Math.Max(0, _CalcDE035[0]));
                _CalcDE035[1] = Math.Min(0, Math.Max(0, _CalcDE035[1]));
                return _CalcDE035;
            }
            set { _CalcDE035 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE036 {
            get {
                _CalcDE036 = DataSetDef.SetList(_CalcDE036, 2);
                _CalcDE036[0] = Math.Min(0, Math.Max(0, _CalcDE036[0]));
                _CalcDE036[1] = Math.Min(0, Math.Max(0, _CalcDE036[1]));
                return _CalcDE036;
            }
            set { _CalcDE036 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcDE037 {
            get {
                _CalcDE037 = DataSetDef.SetList(_CalcDE037, 2);
                _CalcDE037[0] = Math.Min(0, Math.Max(0, _CalcDE037[0]));
                _CalcDE037[1] = Math.Min(0, Math.Max(0, _CalcDE037[1]));
                return _CalcDE037;
            }
            set { _CalcDE037 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcSF001 {
            get {
                _CalcSF001 = DataSetDef.SetList(_CalcSF001, 2);
                // CalcSF001 follows the same zero-pinning pattern as the DE properties above,
                // setting both slots to 0 on each get.
                _CalcSF001[0] = Math.Min(0, Math.Max(0, _CalcSF001[0]));
                _CalcSF001[1] = Math.Min(0, Math.Max(0, _CalcSF001[1]));
                return _CalcSF001;
            }
            set { _CalcSF001 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA00 {
            get {
                _CalcMA00 = DataSetDef.SetList(_CalcMA00, 2);
                // The MA properties take their bounds from DataSetDef.MIN_BATTLESKILLWORK_MA and
                // DataSetDef.MAX_BATTLESKILLWORK_MA instead of literals, so changing those
                // constants shifts the range for CalcMA00 through CalcMA15 together. Because Min
                // is applied last, if MIN exceeded MAX every input would read back as MAX.
                _CalcMA00[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA00[0]));
                // Only element 0 is clamped here. Element 1 comes back exactly as SetList left it,
                // with no range applied by this getter.
                return _CalcMA00;
            }
            set { _CalcMA00 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA01 {
            get {
                _CalcMA01 = DataSetDef.SetList(_CalcMA01, 2);
                _CalcMA01[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA01[0]));
                return _CalcMA01;
            }
            set { _CalcMA01 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA02 {
            get {
                _CalcMA02 = DataSetDef.SetList(_CalcMA02, 2);
                _CalcMA02[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA02[0]));
                return _CalcMA02;
            }
            set { _CalcMA02 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA03 {
            get {
                _CalcMA03 = DataSetDef.SetList(_CalcMA03, 2);
                _CalcMA03[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA03[0]));
                return _CalcMA03;
            }
            set { _CalcMA03 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA04 {
            get {
                _CalcMA04 = DataSetDef.SetList(_CalcMA04, 2);
                // A value below MIN_BATTLESKILLWORK_MA reads back as that minimum, one above
                // MAX_BATTLESKILLWORK_MA reads back as that maximum, and one in between is left
                // unchanged.
                _CalcMA04[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA04[0]));
                return _CalcMA04;
            }
            set { _CalcMA04 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA05 {
            get {
                _CalcMA05 = DataSetDef.SetList(_CalcMA05, 2);
                _CalcMA05[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA05[0]));
                return _CalcMA05;
            }
            set { _CalcMA05 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA06 {
            get {
                _CalcMA06 = DataSetDef.SetList(_CalcMA06, 2);
                _CalcMA06[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA06[0]));
                return _CalcMA06;
            }
            set { _CalcMA06 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA07 {
            get {
                _CalcMA07 = DataSetDef.SetList(_CalcMA07, 2);
                _CalcMA07[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA07[0]));
                return _CalcMA07;
            }
            set { _CalcMA07 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA08 {
            get {
                _CalcMA08 = DataSetDef.SetList(_CalcMA08, 2);
                _CalcMA08[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA08[0]));
                return _CalcMA08;
            }
            set { _CalcMA08 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA09 {
            get {
                _CalcMA09 = DataSetDef.SetList(_CalcMA09, 2);
                _CalcMA09[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA09[0]));
                return _CalcMA09;
            }
            set { _CalcMA09 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA10 {
            get {
                _CalcMA10 = DataSetDef.SetList(_CalcMA10, 2);
                // As in every MA getter, the clamp reads index 0 only after SetList has run on the
                // field, and it writes the bounded value back into the same list it returns.
                _CalcMA10[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA10[0]));
                return _CalcMA10;
            }
            set { _CalcMA10 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA11 {
            get {
                _CalcMA11 = DataSetDef.SetList(_CalcMA11, 2);
                _CalcMA11[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA11[0]));
                return _CalcMA11;
            }
            set { _CalcMA11 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA12 {
            get {
                _CalcMA12 = DataSetDef.SetList(_CalcMA12, 2);
                _CalcMA12[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA12[0]));
                return _CalcMA12;
            }
            set { _CalcMA12 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA13 {
            get {
                _CalcMA13 = DataSetDef.SetList(_CalcMA13, 2);
                _CalcMA13[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA13[0]));
                return _CalcMA13;
            }
            set { _CalcMA13 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA14 {
            get {
                _CalcMA14 = DataSetDef.SetList(_CalcMA14, 2);
                _CalcMA14[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA14[0]));
                return _CalcMA14;
            }
            set { _CalcMA14 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMA15 {
            get {
                _CalcMA15 = DataSetDef.SetList(_CalcMA15, 2);
                _CalcMA15[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MA, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MA, _CalcMA15[0]));
                return _CalcMA15;
            }
            set { _CalcMA15 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB00 {
            get {
                _CalcMB00 = DataSetDef.SetList(_CalcMB00, 2);
                // The MB group has the same form as the MA group but reads the separate
                // MIN_BATTLESKILLWORK_MB and MAX_BATTLESKILLWORK_MB constants, so the two groups
                // can carry different ranges. Again only element 0 is bounded.
                _CalcMB00[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB00[0]));
                // Element 1 of CalcMB00 through CalcMB15 is not restricted in these getters, so
                // negative or large values stored there are passed through as they are.
                return _CalcMB00;
            }
            set { _CalcMB00 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB01 {
            get {
                _CalcMB01 = DataSetDef.SetList(_CalcMB01, 2);
                _CalcMB01[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB01[0]));
                return _CalcMB01;
            }
            set { _CalcMB01 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB02 {
            get {
                _CalcMB02 = DataSetDef.SetList(_CalcMB02, 2);
                _CalcMB02[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB02[0]));
                return _CalcMB02;
            }
            set { _CalcMB02 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB03 {
            get {
                _CalcMB03 = DataSetDef.SetList(_CalcMB03, 2);
                _CalcMB03[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB03[0]));
                return _CalcMB03;
            }
            set { _CalcMB03 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB04 {
            get {
                _CalcMB04 = DataSetDef.SetList(_CalcMB04, 2);
                _CalcMB04[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB04[0]));
                return _CalcMB04;
            }
            set { _CalcMB04 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB05 {
            get {
                _CalcMB05 = DataSetDef.SetList(_CalcMB05, 2);
                _CalcMB05[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB05[0]));
                return _CalcMB05;
            }
            set { _CalcMB05 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB06 {
            get {
                _CalcMB06 = DataSetDef.SetList(_CalcMB06, 2);
                _CalcMB06[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB06[0]));
                return _CalcMB06;
            }
            set { _CalcMB06 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB07 {
            get {
                _CalcMB07 = DataSetDef.SetList(_CalcMB07, 2);
                _CalcMB07[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB07[0]));
                return _CalcMB07;
            }
            set { _CalcMB07 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB08 {
            get {
                _CalcMB08 = DataSetDef.SetList(_CalcMB08, 2);
                // Reading CalcMB08 after setting {x, y} returns x bounded by the MB constants in
                // slot 0, with y untouched in slot 1.
                _CalcMB08[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB08[0]));
                return _CalcMB08;
            }
            set { _CalcMB08 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB09 {
            get {
                _CalcMB09 = DataSetDef.SetList(_CalcMB09, 2);
                _CalcMB09[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB09[0]));
                return _CalcMB09;
            }
            set { _CalcMB09 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB10 {
            get {
                _CalcMB10 = DataSetDef.SetList(_CalcMB10, 2);
                _CalcMB10[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB10[0]));
                return _CalcMB10;
            }
            set { _CalcMB10 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB11 {
            get {
                _CalcMB11 = DataSetDef.SetList(_CalcMB11, 2);
                _CalcMB11[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB11[0]));
                return _CalcMB11;
            }
            set { _CalcMB11 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB12 {
            get {
                _CalcMB12 = DataSetDef.SetList(_CalcMB12, 2);
                _CalcMB12[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB12[0]));
                return _CalcMB12;
            }
            set { _CalcMB12 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB13 {
            get {
                _CalcMB13 = DataSetDef.SetList(_CalcMB13, 2);
                _CalcMB13[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB13[0]));
                return _CalcMB13;
            }
            set { _CalcMB13 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB14 {
            get {
                _CalcMB14 = DataSetDef.SetList(_CalcMB14, 2);
                _CalcMB14[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB14[0]));
                return _CalcMB14;
            }
            set { _CalcMB14 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMB15 {
            get {
                // CalcMB15 closes the MB group. The same SetList call with length 2 precedes the
                // clamp, and index 1 is left alone.
                _CalcMB15 = DataSetDef.SetList(_CalcMB15, 2);
                _CalcMB15[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MB, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MB, _CalcMB15[0]));
                return _CalcMB15;
            }
            set { _CalcMB15 = value; }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public List<int> CalcMC00 {
            get {
                // CalcMC00 applies no clamp at all. After SetList, the list is returned as it
                // stands, so both elements keep whatever values were stored.
                _CalcMC00 = DataSetDef.SetList(_CalcMC00, 2);
                return _CalcMC00;
            }
            // As with the other setters, the stored reference is replaced directly, and it is the
            // next get that passes the list through SetList again.
            set { _CalcMC00 = value; }
        }
    }
}
