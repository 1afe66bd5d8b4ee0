/*
 * Holds battle skill working data as int lists that callers read and write by index, plus one
 * read-only flag derived from them. Each list getter passes its backing field to
 * DataSetDef.SetList, stores whatever comes back in that same field and returns it, so merely
 * reading a property may replace the stored list. The setters store any value unchecked, null
 * included, and that value only reaches SetList on the next read. PalletBefor is the exception: it
 * builds its list only while the field is null, through DataSetDef.SetInitialize, and otherwise
 * returns the field untouched. flgB1205 reads the first element of CalcB1205Befor through that
 * property's getter, so the flag always follows whichever list that property currently holds.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    public partial class BattleSkillWork : DataSetBase
    {
        /// <summary>
        /// 出力変数：対象者がＨＰ操作技発動アニメーション実行
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcB1202
        {
            // Writing SetList's result back to the field before returning it keeps the field and
            // the returned list as one reference whenever SetList hands back the list it was
            // given. Code that reads this property and then changes elements is then changing the
            // stored list, with no separate write back needed.
            get => _CalcB1202 = DataSetDef.SetList(_CalcB1202, 2);
            // No null or length check is done here. A list of any size, or null, is stored exactly
            // as given, and it is only passed through SetList when the property is next read.
            set => _CalcB1202 = value;
        }

        /// <summary>
        /// 出力変数：対象者がＨＰ操作技演出実行
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcB1203
        {
            // Same read-time pass through SetList with argument 2 as CalcB1202. The two properties
            // use separate backing fields, so filling one list leaves the other unchanged.
            get => _CalcB1203 = DataSetDef.SetList(_CalcB1203, 2);
            set => _CalcB1203 = value;
        }

        /// <summary>
        /// 出力変数：対象者がステータス技発動アニメーション実行
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcB1204
        {
            get => _CalcB1204 = DataSetDef.SetList(_CalcB1204, 2);
            set => _CalcB1204 = value;
        }

        /// <summary>
        /// 出力変数：対象者がステータス技演出実行
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcB1205
        {
            get => _CalcB1205 = DataSetDef.SetList(_CalcB1205, 2);
            set => _CalcB1205 = value;
        }

        /// <summary>
        /// 変数：操作者A/Bの変動演出再生、終了演出実行待機
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcB1205Befor
        {
            // Unlike the plain output lists, this getter also passes DataSetDef.NONINDEX to
            // SetList, the same constant that flgB1205 compares element 0 against. The flag's
            // result therefore depends on how this list is prepared here.
            get => _CalcB1205Befor = DataSetDef.SetList(_CalcB1205Befor, 2, DataSetDef.NONINDEX);
            set => _CalcB1205Befor = value;
        }
        /// <summary>
        /// 変数：操作者A/Bの変動演出再生、終了演出実行待機
        /// </summary>
        public bool flgB1205
        {
            // Computed on every read, with no backing field and no setter, so it cannot be
            // assigned. To change the flag, write element 0 of CalcB1205Befor or assign a new list
            // to that property.
            get
            {
                // Indexing [0] goes through the CalcB1205Befor getter, so reading the flag also
                // runs SetList on that field. The list must hold at least one element after that
                // call, or the index throws ArgumentOutOfRangeException. Example: element 0 equal
                // to NONINDEX, or any lower value, returns false, while NONINDEX + 1 returns true.
                if (CalcB1205Befor[0] <= DataSetDef.NONINDEX) { return false; }
                return true;
            }
        }

        /// <summary>
        /// 変数：対象者の一撃必殺発動演出実行待機
        /// </summary>
        [IgnoreDataMember]
        public List<int> PalletBefor
        {
            get
            {
                // Built only while the field is null, by SetInitialize<int> from
                // DIVISIONDATA_PALLET and NONINDEX. Once the field is set, it is returned as
                // stored with no SetList pass, so a list assigned through the setter keeps
                // whatever length it was given.
                if (_PalletBefor == null)
                    _PalletBefor = DataSetDef.SetInitialize<int>(DataSetDef.DIVISIONDATA_PALLET, DataSetDef.NONINDEX);
                return _PalletBefor;
            }
            // Assigning null makes the next read build a fresh list through SetInitialize.
            // Assigning a non-null list skips that initialisation entirely, and the list is later
            // returned without any adjustment.
            set => _PalletBefor = value;
        }

        /// <summary>
        /// 出力変数：対象者が倒しキャラ演出実行
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcB1206
        {
            // Same getter and setter pattern, with argument 2, as the other output lists above.
            get => _CalcB1206 = DataSetDef.SetList(_CalcB1206, 2);
            set => _CalcB1206 = value;
        }

        /// <summary>
        /// The properties from here on carry no summary. Each one pairs a getter that stores and
        /// returns SetList's result for its own backing field with an unchecked setter, and carries
        /// IgnoreDataMember like the properties above.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcC0101
        {
            // Each getter here passes only its own backing field to SetList. The accessors
            // therefore create no link between neighbouring properties, and reading one of them
            // does not touch another's field.
            get => _CalcC0101 = DataSetDef.SetList(_CalcC0101, 2);
            set => _CalcC0101 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0102
        {
            get => _CalcC0102 = DataSetDef.SetList(_CalcC0102, 2);
            set => _CalcC0102 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0103
        {
            get => _CalcC0103 = DataSetDef.SetList(_CalcC0103, 2);
            set => _CalcC0103 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0104
        {
            get => _CalcC0104 = DataSetDef.SetList(_CalcC0104, 2);
            set => _CalcC0104 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0105
        {
            get => _CalcC0105 = DataSetDef.SetList(_CalcC0105, 2);
            set => _CalcC0105 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0106
        {
            get => _CalcC0106 = DataSetDef.SetList(_CalcC0106, 2);
            set => _CalcC0106 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0107
        {
            get => _CalcC0107 = DataSetDef.SetList(_CalcC0107, 2);
            set => _CalcC0107 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0108
        {
            get => _CalcC0108 = DataSetDef.SetList(_CalcC0108, 2);
            set => _CalcC0108 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0109
        {
            get => _CalcC0109 = DataSetDef.SetList(_CalcC0109, 2);
            set => _CalcC0109 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0110
        {
            // A caller that keeps the list from one read will not see a later assignment made
            // through the setter, because the kept reference no longer matches the field. Read the
            // property again after any assignment before changing elements.
            get => _CalcC0110 = DataSetDef.SetList(_CalcC0110, 2);
            set => _CalcC0110 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0111
        {
            get => _CalcC0111 = DataSetDef.SetList(_CalcC0111, 2);
            set => _CalcC0111 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0112
        {
            get => _CalcC0112 = DataSetDef.SetList(_CalcC0112, 2);
            set => _CalcC0112 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0113
        {
            get => _CalcC0113 = DataSetDef.SetList(_CalcC0113, 2);
            set => _CalcC0113 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0114
        {
            get => _CalcC0114 = DataSetDef.SetList(_CalcC0114, 2);
            set => _CalcC0114 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0115
        {
            get => _CalcC0115 = DataSetDef.SetList(_CalcC0115, 2);
            set => _CalcC0115 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0116
        {
            get => _CalcC0116 = DataSetDef.SetList(_CalcC0116, 2);
            set => _CalcC0116 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0117
        {
            get => _CalcC0117 = DataSetDef.SetList(_CalcC0117, 2);
            set => _CalcC0117 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0118
        {
            get => _CalcC0118 = DataSetDef.SetList(_CalcC0118, 2);
            set => _CalcC0118 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0201
        {
            // Follows the same pattern as CalcC0101. Any change to how these lists are prepared on
            // read belongs in the shared DataSetDef.SetList call, not in the separate accessors.
            get => _CalcC0201 = DataSetDef.SetList(_CalcC0201, 2);
            set => _CalcC0201 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0202
        {
            get => _CalcC0202 = DataSetDef.SetList(_CalcC0202, 2);
            set => _CalcC0202 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0203
        {
            get => _CalcC0203 = DataSetDef.SetList(_CalcC0203, 2);
            set => _CalcC0203 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0204
        {
            get => _CalcC0204 = DataSetDef.SetList(_CalcC0204, 2);
            set => _CalcC0204 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0205
        {
            get => _CalcC0205 = DataSetDef.SetList(_CalcC0205, 2);
            set => _CalcC0205 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0206
        {
            get => _CalcC0206 = DataSetDef.SetList(_CalcC0206, 2);
            set => _CalcC0206 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0207
        {
            get => _CalcC0207 = DataSetDef.SetList(_CalcC0207, 2);
            set => _CalcC0207 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0208
        {
            get => _CalcC0208 = DataSetDef.SetList(_CalcC0208, 2);
            set => _CalcC0208 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0301
        {
            // Setting null is accepted here. The null is then handed to SetList on the next read,
            // so what a reader receives depends on how SetList treats a null list.
            get => _CalcC0301 = DataSetDef.SetList(_CalcC0301, 2);
            set => _CalcC0301 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0302
        {
            get => _CalcC0302 = DataSetDef.SetList(_CalcC0302, 2);
            set => _CalcC0302 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0401
        {
            get => _CalcC0401 = DataSetDef.SetList(_CalcC0401, 2);
            set => _CalcC0401 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0402
        {
            get => _CalcC0402 = DataSetDef.SetList(_CalcC0402, 2);
            set => _CalcC0402 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0501
        {
            get => _CalcC0501 = DataSetDef.SetList(_CalcC0501, 2);
            set => _CalcC0501 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0502
        {
            get => _CalcC0502 = DataSetDef.SetList(_CalcC0502, 2);
            set => _CalcC0502 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0503
        {
            get => _CalcC0503 = DataSetDef.SetList(_CalcC0503, 2);
            set => _CalcC0503 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0601
        {
            get => _CalcC0601 = DataSetDef.SetList(_CalcC0601, 2);
            set => _CalcC0601 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0602
        {
            get => _CalcC0602 = DataSetDef.SetList(_CalcC0602, 2);
            set => _CalcC0602 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0603
        {
            get => _CalcC0603 = DataSetDef.SetList(_CalcC0603, 2);
            set => _CalcC0603 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0604
        {
            get => _CalcC0604 = DataSetDef.SetList(_CalcC0604, 2);
            set => _CalcC0604 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0605
        {
            get => _CalcC0605 = DataSetDef.SetList(_CalcC0605, 2);
            set => _CalcC0605 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0606
        {
            get => _CalcC0606 = DataSetDef.SetList(_CalcC0606, 2);
            set => _CalcC0606 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0701
        {
            // The argument 2 is written separately into each getter. Giving a single list a
            // different argument means editing only that property, the way CalcB1205Befor adds
            // NONINDEX.
            get => _CalcC0701 = DataSetDef.SetList(_CalcC0701, 2);
            set => _CalcC0701 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0702
        {
            get => _CalcC0702 = DataSetDef.SetList(_CalcC0702, 2);
            set => _CalcC0702 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0703
        {
            get => _CalcC0703 = DataSetDef.SetList(_CalcC0703, 2);
            set => _CalcC0703 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0704
        {
            get => _CalcC0704 = DataSetDef.SetList(_CalcC0704, 2);
            set => _CalcC0704 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0705
        {
            get => _CalcC0705 = DataSetDef.SetList(_CalcC0705, 2);
            set => _CalcC0705 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0706
        {
            get => _CalcC0706 = DataSetDef.SetList(_CalcC0706, 2);
            set => _CalcC0706 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC0707
        {
            get => _CalcC0707 = DataSetDef.SetList(_CalcC0707, 2);
            set => _CalcC0707 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1001
        {
            // IgnoreDataMember keeps this list out of DataContract serialization, so it is not
            // restored from serialized data. Whatever the field holds after deserialization is
            // passed to SetList on the first read.
            get => _CalcC1001 = DataSetDef.SetList(_CalcC1001, 2);
            set => _CalcC1001 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1101
        {
            get => _CalcC1101 = DataSetDef.SetList(_CalcC1101, 2);
            set => _CalcC1101 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1102
        {
            get => _CalcC1102 = DataSetDef.SetList(_CalcC1102, 2);
            set => _CalcC1102 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1103
        {
            get => _CalcC1103 = DataSetDef.SetList(_CalcC1103, 2);
            set => _CalcC1103 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1104
        {
            get => _CalcC1104 = DataSetDef.SetList(_CalcC1104, 2);
            set => _CalcC1104 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1105
        {
            get => _CalcC1105 = DataSetDef.SetList(_CalcC1105, 2);
            set => _CalcC1105 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1106
        {
            get => _CalcC1106 = DataSetDef.SetList(_CalcC1106, 2);
            set => _CalcC1106 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1107
        {
            get => _CalcC1107 = DataSetDef.SetList(_CalcC1107, 2);
            set => _CalcC1107 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1108
        {
            get => _CalcC1108 = DataSetDef.SetList(_CalcC1108, 2);
            set => _CalcC1108 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1109
        {
            get => _CalcC1109 = DataSetDef.SetList(_CalcC1109, 2);
            set => _CalcC1109 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1110
        {
            get => _CalcC1110 = DataSetDef.SetList(_CalcC1110, 2);
            set => _CalcC1110 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1111
        {
            get => _CalcC1111 = DataSetDef.SetList(_CalcC1111, 2);
            set => _CalcC1111 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1112
        {
            get => _CalcC1112 = DataSetDef.SetList(_CalcC1112, 2);
            set => _CalcC1112 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1113
        {
            get => _CalcC1113 = DataSetDef.SetList(_CalcC1113, 2);
            set => _CalcC1113 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1114
        {
            get => _CalcC1114 = DataSetDef.SetList(_CalcC1114, 2);
            set => _CalcC1114 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1115
        {
            get => _CalcC1115 = DataSetDef.SetList(_CalcC1115, 2);
            set => _CalcC1115 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1116
        {
            get => _CalcC1116 = DataSetDef.SetList(_CalcC1116, 2);
            set => _CalcC1116 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1117
        {
            get => _CalcC1117 = DataSetDef.SetList(_CalcC1117, 2);
            set => _CalcC1117 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1118
        {
            get => _CalcC1118 = DataSetDef.SetList(_CalcC1118, 2);
            set => _CalcC1118 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1201
        {
            // Same getter and setter pattern, with argument 2, as the CalcC properties above.
            get => _CalcC1201 = DataSetDef.SetList(_CalcC1201, 2);
            set => _CalcC1201 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1202
        {
            get => _CalcC1202 = DataSetDef.SetList(_CalcC1202, 2);
            set => _CalcC1202 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1203
        {
            get => _CalcC1203 = DataSetDef.SetList(_CalcC1203, 2);
            set => _CalcC1203 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1204
        {
            get => _CalcC1204 = DataSetDef.SetList(_CalcC1204, 2);
            set => _CalcC1204 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1205
        {
            get => _CalcC1205 = DataSetDef.SetList(_CalcC1205, 2);
            set => _CalcC1205 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1206
        {
            get => _CalcC1206 = DataSetDef.SetList(_CalcC1206, 2);
            set => _CalcC1206 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1207
        {
            get => _CalcC1207 = DataSetDef.SetList(_CalcC1207, 2);
            set => _CalcC1207 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1208
        {
            get => _CalcC1208 = DataSetDef.SetList(_CalcC1208, 2);
            set => _CalcC1208 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1301
        {
            // The setter replaces the list reference rather than copying elements into the
            // existing list. Code still holding the old list keeps writing to an instance the
            // property no longer returns.
            get => _CalcC1301 = DataSetDef.SetList(_CalcC1301, 2);
            set => _CalcC1301 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1302
        {
            get => _CalcC1302 = DataSetDef.SetList(_CalcC1302, 2);
            set => _CalcC1302 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1401
        {
            get => _CalcC1401 = DataSetDef.SetList(_CalcC1401, 2);
            set => _CalcC1401 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1402
        {
            get => _CalcC1402 = DataSetDef.SetList(_CalcC1402, 2);
            set => _CalcC1402 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1501
        {
            get => _CalcC1501 = DataSetDef.SetList(_CalcC1501, 2);
            set => _CalcC1501 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1502
        {
            get => _CalcC1502 = DataSetDef.SetList(_CalcC1502, 2);
            set => _CalcC1502 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1503
        {
            get => _CalcC1503 = DataSetDef.SetList(_CalcC1503, 2);
            set => _CalcC1503 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1601
        {
            // Same pattern as the properties above. Reading this property stores SetList's result
            // in the field before returning it, so even a read-only use can update the field.
            get => _CalcC1601 = DataSetDef.SetList(_CalcC1601, 2);
            set => _CalcC1601 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1602
        {
            get => _CalcC1602 = DataSetDef.SetList(_CalcC1602, 2);
            set => _CalcC1602 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1603
        {
            get => _CalcC1603 = DataSetDef.SetList(_CalcC1603, 2);
            set => _CalcC1603 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1604
        {
            get => _CalcC1604 = DataSetDef.SetList(_CalcC1604, 2);
            set => _CalcC1604 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1605
        {
            get => _CalcC1605 = DataSetDef.SetList(_CalcC1605, 2);
            set => _CalcC1605 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1606
        {
            get => _CalcC1606 = DataSetDef.SetList(_CalcC1606, 2);
            set => _CalcC1606 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1701
        {
            get => _CalcC1701 = DataSetDef.SetList(_CalcC1701, 2);
            set => _CalcC1701 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1702
        {
            get => _CalcC1702 = DataSetDef.SetList(_CalcC1702, 2);
            set => _CalcC1702 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1703
        {
            get => _CalcC1703 = DataSetDef.SetList(_CalcC1703, 2);
            set => _CalcC1703 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1704
        {
            get => _CalcC1704 = DataSetDef.SetList(_CalcC1704, 2);
            set => _CalcC1704 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1705
        {
            get => _CalcC1705 = DataSetDef.SetList(_CalcC1705, 2);
            set => _CalcC1705 = value;
        }

        [IgnoreDataMember]
        public List<int> CalcC1706
        {
            // The last list follows the same pattern. As with every CalcC property, a value
            // assigned here is only passed through SetList on its next read.
            get => _CalcC1706 = DataSetDef.SetList(_CalcC1706, 2);
            set => _CalcC1706 = value;
        }
    }
}
