/*
 * Holds the temporary per-skill calculation values of BattleSkillWork and groups their resets by
 * letter series, A to F. Each value is a List<int> behind a backing field. The getters shown pass
 * that field through DataSetDef.SetList with size 2 and store the result back before returning it,
 * and the AA and AB getters also clamp elements on every read. All properties shown carry
 * IgnoreDataMemberAttribute, so data contract serialization skips them. The field-resetting Clear
 * methods assign backing fields directly with DataSetDef.SetInitialize, and several call smaller
 * Clear methods so a subgroup can be reset alone or as part of its whole series.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace DataSet
{
    /** スキル効果一時変数 */
	public partial class BattleSkillWork : DataSetBase
	{
		/* BM状態結果一時格納変数 */ // 状態異常回復率UP成功率 計算結果
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2005 { get { _CalcF2005 = DataSetDef.SetList(_CalcF2005, 2); return _CalcF2005; } set { _CalcF2005 = value; } }
		/* BM状態結果一時格納変数 */ // 状態異常回復率UP効果量 計算結果
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2006 { get { _CalcF2006 = DataSetDef.SetList(_CalcF2006, 2); return _CalcF2006; } set { _CalcF2006 = value; } }
		/* BM状態結果一時格納変数 */ // 状態異常回復率UP効果時間 計算結果
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2007 { get { _CalcF2007 = DataSetDef.SetList(_CalcF2007, 2); return _CalcF2007; } set { _CalcF2007 = value; } }
		/* BM状態結果一時格納変数 */ // 状態異常耐性UP成功率 計算結果
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2008 { get { _CalcF2008 = DataSetDef.SetList(_CalcF2008, 2); return _CalcF2008; } set { _CalcF2008 = value; } }
		/* BM状態結果一時格納変数 */ // 状態異常耐性UP効果量 計算結果
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2009 { get { _CalcF2009 = DataSetDef.SetList(_CalcF2009, 2); return _CalcF2009; } set { _CalcF2009 = value; } }
		/* BM状態結果一時格納変数 */ // 状態異常耐性UP効果時間 計算結果
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2010 { get { _CalcF2010 = DataSetDef.SetList(_CalcF2010, 2); return _CalcF2010; } set { _CalcF2010 = value; } }
		/* BM状態結果一時格納変数 */ // 状態異常特攻UP成功率 計算結果
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2011 { get { _CalcF2011 = DataSetDef.SetList(_CalcF2011, 2); return _CalcF2011; } set { _CalcF2011 = value; } }
		/* BM状態結果一時格納変数 */ // 状態異常特攻UP効果量 計算結果
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2012 { get { _CalcF2012 = DataSetDef.SetList(_CalcF2012, 2); return _CalcF2012; } set { _CalcF2012 = value; } }
		/* BM状態結果一時格納変数 */ // 状態異常特攻UP効果時間 計算結果
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2013 { get { _CalcF2013 = DataSetDef.SetList(_CalcF2013, 2); return _CalcF2013; } set { _CalcF2013 = value; } }
		/* BM状態結果一時格納変数 */ // スキルブースト使用回数 計算結果
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2101 { get { _CalcF2101 = DataSetDef.SetList(_CalcF2101, 2); return _CalcF2101; } set { _CalcF2101 = value; } }
		/* BM状態結果一時格納変数 */ // 回復の願い 回復値保存用
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2102 { get { _CalcF2102 = DataSetDef.SetList(_CalcF2102, 2); return _CalcF2102; } set { _CalcF2102 = value; } }
		/* BM状態結果一時格納変数 */ // 変動カウント (最終耐久度:Counter_CoeffFinalCnst, 最終離脱値:Counter_CoeffFinalClose)
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2103 { get { _CalcF2103 = DataSetDef.SetList(_CalcF2103, 2); return _CalcF2103; } set { _CalcF2103 = value; } }
		/* BM状態結果一時格納変数 */ // メインBDデータ格納用
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2104 { get { _CalcF2104 = DataSetDef.SetList(_CalcF2104, 2); return _CalcF2104; } set { _CalcF2104 = value; } }
		/* BM状態結果一時格納変数 */ // 変動前MaxHP
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2105 { get { _CalcF2105 = DataSetDef.SetList(_CalcF2105, 2); return _CalcF2105; } set { _CalcF2105 = value; } }
		/* BM状態結果一時格納変数 */ // パッシブダメージ・ヒールの回数
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2106 { get { _CalcF2106 = DataSetDef.SetList(_CalcF2106, 2); return _CalcF2106; } set { _CalcF2106 = value; } }
		/* BM状態結果一時格納変数 */ // 状態変化の残り時間
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF2107 { get { _CalcF2107 = DataSetDef.SetList(_CalcF2107, 2); return _CalcF2107; } set { _CalcF2107 = value; } }
		/// <summary>
		/// Resets statusCoeff by calling its Init method on the existing object. None of the other
		/// Clear methods here call this one, so it has to be called separately when that state
		/// needs resetting.
		/// </summary>
		public void ClearStatusCoeff() { statusCoeff.Init(); }
		/// <summary>
		/// Reassigns every series A field with DataSetDef.SetInitialize(2, 0). The A07 pair is not
		/// listed inline; it is reset through ClearA_2, which is called in group order between A06
		/// and A08.
		/// </summary>
		public void ClearA()
		{
			// A0000 sits outside the numbered groups and is reset first, with the same length 2
			// and initial value 0 as the rest of the series.
			_CalcA0000 = DataSetDef.SetInitialize(2, 0);
            /* 発動編成 */
			_CalcA0101 = DataSetDef.SetInitialize(2, 0);
			_CalcA0102 = DataSetDef.SetInitialize(2, 0);
            /* 発動確率 */
			_CalcA0201 = DataSetDef.SetInitialize(2, 0);
			_CalcA0202 = DataSetDef.SetInitialize(2, 0);
            /* 効果量 */
			_CalcA0301 = DataSetDef.SetInitialize(2, 0);
			_CalcA0302 = DataSetDef.SetInitialize(2, 0);
			_CalcA0303 = DataSetDef.SetInitialize(2, 0);
			_CalcA0304 = DataSetDef.SetInitialize(2, 0);
			_CalcA0305 = DataSetDef.SetInitialize(2, 0);
            /* 効果時間 */
			_CalcA0401 = DataSetDef.SetInitialize(2, 0);
			_CalcA0402 = DataSetDef.SetInitialize(2, 0);
			_CalcA0403 = DataSetDef.SetInitialize(2, 0);
			_CalcA0404 = DataSetDef.SetInitialize(2, 0);
            /* 額術効果量 */
			_CalcA0501 = DataSetDef.SetInitialize(2, 0);
			_CalcA0502 = DataSetDef.SetInitialize(2, 0);
			_CalcA0503 = DataSetDef.SetInitialize(2, 0);
			_CalcA0504 = DataSetDef.SetInitialize(2, 0);
			_CalcA0505 = DataSetDef.SetInitialize(2, 0);
			_CalcA0506 = DataSetDef.SetInitialize(2, 0);
			_CalcA0507 = DataSetDef.SetInitialize(2, 0);
			_CalcA0508 = DataSetDef.SetInitialize(2, 0);
			_CalcA0509 = DataSetDef.SetInitialize(2, 0);
			_CalcA0510 = DataSetDef.SetInitialize(2, 0);
			_CalcA0511 = DataSetDef.SetInitialize(2, 0);
			_CalcA0512 = DataSetDef.SetInitialize(2, 0);
            /* 額術効果時間 */
			_CalcA0601 = DataSetDef.SetInitialize(2, 0);
			// Calling ClearA_2 here means a full ClearA also resets A0701 and A0702, so callers
			// never need a separate call after ClearA.
			ClearA_2();
            /* 必要対象数 */
			_CalcA0801 = DataSetDef.SetInitialize(2, 0);
			_CalcA0802 = DataSetDef.SetInitialize(2, 0);
            /* 必要状態異常数 */
			_CalcA0901 = DataSetDef.SetInitialize(2, 0);
			_CalcA0902 = DataSetDef.SetInitialize(2, 0);
			_CalcA0903 = DataSetDef.SetInitialize(2, 0);
			_CalcA0904 = DataSetDef.SetInitialize(2, 0);
            /* 必要行動回数 */
			_CalcA1001 = DataSetDef.SetInitialize(2, 0);
			_CalcA1002 = DataSetDef.SetInitialize(2, 0);
		}
		/// <summary>
		/// Public on its own so callers can reset only the A07 pair without clearing the rest of
		/// series A.
		/// </summary>
		public void ClearA_2()
		{
            /* 除外戦場系 */
			_CalcA0701 = DataSetDef.SetInitialize(2, 0);
			_CalcA0702 = DataSetDef.SetInitialize(2, 0);
		}
		/// <summary>
		/// Reassigns every series B field with SetInitialize(2, 0), except the palette-change
		/// fields handled by ClearB1205Series, whose before-change values start at
		/// DataSetDef.NONINDEX instead of 0.
		/// </summary>
		public void ClearB()
		{
			_CalcB0000 = DataSetDef.SetInitialize(2, 0);
            /* 能力値 */
			_CalcB0101 = DataSetDef.SetInitialize(2, 0);
			_CalcB0102 = DataSetDef.SetInitialize(2, 0);
			_CalcB0103 = DataSetDef.SetInitialize(2, 0);
			_CalcB0104 = DataSetDef.SetInitialize(2, 0);
			_CalcB0105 = DataSetDef.SetInitialize(2, 0);
			_CalcB0106 = DataSetDef.SetInitialize(2, 0);
			_CalcB0107 = DataSetDef.SetInitialize(2, 0);
			_CalcB0108 = DataSetDef.SetInitialize(2, 0);
			_CalcB0109 = DataSetDef.SetInitialize(2, 0);
			_CalcB0110 = DataSetDef.SetInitialize(2, 0);
			_CalcB0111 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常付与 */
			_CalcB0201 = DataSetDef.SetInitialize(2, 0);
			_CalcB0202 = DataSetDef.SetInitialize(2, 0);
			_CalcB0203 = DataSetDef.SetInitialize(2, 0);
			_CalcB0204 = DataSetDef.SetInitialize(2, 0);
			_CalcB0205 = DataSetDef.SetInitialize(2, 0);
			_CalcB0206 = DataSetDef.SetInitialize(2, 0);
			_CalcB0207 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常回復 */
			_CalcB0301 = DataSetDef.SetInitialize(2, 0);
			_CalcB0302 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常耐性 */
			_CalcB0401 = DataSetDef.SetInitialize(2, 0);
			_CalcB0402 = DataSetDef.SetInitialize(2, 0);
			_CalcB0403 = DataSetDef.SetInitialize(2, 0);
			_CalcB0404 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常無効 */
			_CalcB0501 = DataSetDef.SetInitialize(2, 0);
			_CalcB0502 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常特攻 */
			_CalcB0601 = DataSetDef.SetInitialize(2, 0);
			_CalcB0602 = DataSetDef.SetInitialize(2, 0);
			_CalcB0603 = DataSetDef.SetInitialize(2, 0);
            /* バフ付与 */
			_CalcB0701 = DataSetDef.SetInitialize(2, 0);
			_CalcB0702 = DataSetDef.SetInitialize(2, 0);
            /* 再行動 */
			_CalcB0801 = DataSetDef.SetInitialize(2, 0);
			_CalcB0802 = DataSetDef.SetInitialize(2, 0);
			_CalcB0803 = DataSetDef.SetInitialize(2, 0);
			_CalcB0804 = DataSetDef.SetInitialize(2, 0);
			_CalcB0805 = DataSetDef.SetInitialize(2, 0);
			_CalcB0806 = DataSetDef.SetInitialize(2, 0);
			_CalcB0807 = DataSetDef.SetInitialize(2, 0);
			_CalcB0808 = DataSetDef.SetInitialize(2, 0);
            /* スキルブースト */
			_CalcB0901 = DataSetDef.SetInitialize(2, 0);
			_CalcB0902 = DataSetDef.SetInitialize(2, 0);
			_CalcB0903 = DataSetDef.SetInitialize(2, 0);
			_CalcB0904 = DataSetDef.SetInitialize(2, 0);
			_CalcB0905 = DataSetDef.SetInitialize(2, 0);
			_CalcB0906 = DataSetDef.SetInitialize(2, 0);
			_CalcB0907 = DataSetDef.SetInitialize(2, 0);
			_CalcB0908 = DataSetDef.SetInitialize(2, 0);
            /* 変動カウント */
			_CalcB1001 = DataSetDef.SetInitialize(2, 0);
			_CalcB1002 = DataSetDef.SetInitialize(2, 0);
			_CalcB1003 = DataSetDef.SetInitialize(2, 0);
			_CalcB1004 = DataSetDef.SetInitialize(2, 0);
			_CalcB1005 = DataSetDef.SetInitialize(2, 0);
			_CalcB1006 = DataSetDef.SetInitialize(2, 0);
			_CalcB1007 = DataSetDef.SetInitialize(2, 0);
			_CalcB1008 = DataSetDef.SetInitialize(2, 0);
            /* 回復の願い */
			_CalcB1101 = DataSetDef.SetInitialize(2, 0);
			_CalcB1102 = DataSetDef.SetInitialize(2, 0);
            /* カウンター状態 */
			_CalcB1201 = DataSetDef.SetInitialize(2, 0);
			_CalcB1202 = DataSetDef.SetInitialize(2, 0);
			_CalcB1203 = DataSetDef.SetInitialize(2, 0);
			_CalcB1204 = DataSetDef.SetInitialize(2, 0);
			// Called between B1204 and B1206, so a full B reset also restores B1205, B1205Befor
			// and PalletBefor. Those three can also be reset alone by calling ClearB1205Series
			// directly.
			ClearB1205Series();
			_CalcB1206 = DataSetDef.SetInitialize(2, 0);
		}
		/// <summary>
		/// Resets only the palette-change state, leaving the rest of series B untouched. B1205
		/// starts at 0, while the two saved before-change values start at DataSetDef.NONINDEX.
		/// </summary>
		public void ClearB1205Series()
		{
            /* パレット変更 */
			_CalcB1205 = DataSetDef.SetInitialize(2, 0);
			// Starts at DataSetDef.NONINDEX rather than 0, unlike the other B fields, so code
			// reading it after a clear sees NONINDEX in each element.
			_CalcB1205Befor = DataSetDef.SetInitialize(2, DataSetDef.NONINDEX);
			// The length comes from DataSetDef.DIVISIONDATA_PALLET rather than 2, so this list's
			// size follows that constant. Every other field in this file is built or passed
			// through SetList with length 2.
			_PalletBefor = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATA_PALLET, DataSetDef.NONINDEX);
		}
		/// <summary>
		/// Reassigns every series C field, from C0101 to C1001, with SetInitialize(2, 0). No C
		/// field gets another initial value and no helper is called, so this method alone covers
		/// the whole series.
		/// </summary>
		public void ClearC()
		{
			_CalcC0101 = DataSetDef.SetInitialize(2, 0);
			_CalcC0102 = DataSetDef.SetInitialize(2, 0);
			_CalcC0103 = DataSetDef.SetInitialize(2, 0);
			_CalcC0104 = DataSetDef.SetInitialize(2, 0);
			_CalcC0105 = DataSetDef.SetInitialize(2, 0);
			_CalcC0106 = DataSetDef.SetInitialize(2, 0);
			_CalcC0107 = DataSetDef.SetInitialize(2, 0);
			_CalcC0108 = DataSetDef.SetInitialize(2, 0);
			_CalcC0109 = DataSetDef.SetInitialize(2, 0);
			_CalcC0110 = DataSetDef.SetInitialize(2, 0);
			_CalcC0111 = DataSetDef.SetInitialize(2, 0);
			_CalcC0112 = DataSetDef.SetInitialize(2, 0);
			_CalcC0113 = DataSetDef.SetInitialize(2, 0);
			_CalcC0114 = DataSetDef.SetInitialize(2, 0);
			_CalcC0115 = DataSetDef.SetInitialize(2, 0);
			_CalcC0116 = DataSetDef.SetInitialize(2, 0);
			_CalcC0117 = DataSetDef.SetInitialize(2, 0);
			_CalcC0118 = DataSetDef.SetInitialize(2, 0);
			_CalcC0201 = DataSetDef.SetInitialize(2, 0);
			_CalcC0202 = DataSetDef.SetInitialize(2, 0);
			_CalcC0203 = DataSetDef.SetInitialize(2, 0);
			_CalcC0204 = DataSetDef.SetInitialize(2, 0);
			_CalcC0205 = DataSetDef.SetInitialize(2, 0);
			_CalcC0206 = DataSetDef.SetInitialize(2, 0);
			_CalcC0207 = DataSetDef.SetInitialize(2, 0);
			_CalcC0208 = DataSetDef.SetInitialize(2, 0);
			_CalcC0301 = DataSetDef.SetInitialize(2, 0);
			_CalcC0302 = DataSetDef.SetInitialize(2, 0);
			_CalcC0401 = DataSetDef.SetInitialize(2, 0);
			_CalcC0402 = DataSetDef.SetInitialize(2, 0);
			_CalcC0501 = DataSetDef.SetInitialize(2, 0);
			_CalcC0502 = DataSetDef.SetInitialize(2, 0);
			_CalcC0503 = DataSetDef.SetInitialize(2, 0);
			_CalcC0601 = DataSetDef.SetInitialize(2, 0);
			_CalcC0602 = DataSetDef.SetInitialize(2, 0);
			_CalcC0603 = DataSetDef.SetInitialize(2, 0);
			_CalcC0604 = DataSetDef.SetInitialize(2, 0);
			_CalcC0605 = DataSetDef.SetInitialize(2, 0);
			_CalcC0606 = DataSetDef.SetInitialize(2, 0);
			_CalcC0701 = DataSetDef.SetInitialize(2, 0);
			_CalcC0702 = DataSetDef.SetInitialize(2, 0);
			_CalcC0703 = DataSetDef.SetInitialize(2, 0);
			_CalcC0704 = DataSetDef.SetInitialize(2, 0);
			_CalcC0705 = DataSetDef.SetInitialize(2, 0);
			_CalcC0706 = DataSetDef.SetInitialize(2, 0);
			_CalcC0707 = DataSetDef.SetInitialize(2, 0);
			_CalcC1001 = DataSetDef.SetInitialize(2, 0);
		}
		/// <summary>
		/// Reassigns the eight series D fields, two for each of the groups D01 to D04, with
		/// SetInitialize(2, 0).
		/// </summary>
		public void ClearD()
		{
			_CalcD0101 = DataSetDef.SetInitialize(2, 0);
			_CalcD0102 = DataSetDef.SetInitialize(2, 0);
			_CalcD0201 = DataSetDef.SetInitialize(2, 0);
			_CalcD0202 = DataSetDef.SetInitialize(2, 0);
			_CalcD0301 = DataSetDef.SetInitialize(2, 0);
			_CalcD0302 = DataSetDef.SetInitialize(2, 0);
			_CalcD0401 = DataSetDef.SetInitialize(2, 0);
			_CalcD0402 = DataSetDef.SetInitialize(2, 0);
		}
		/// <summary>
		/// Resets E0000, E0201, E0202 and E0301 with initial value 0, and E0203 and E0204 with -1
		/// through their own methods. E0101 and E0102 are left as they are; only ClearE01,
		/// ClearE0101 or ClearE0102 reset them.
		/// </summary>
		public void ClearE()
		{
			_CalcE0000 = DataSetDef.SetInitialize(2, 0);
			_CalcE0201 = DataSetDef.SetInitialize(2, 0);
			_CalcE0202 = DataSetDef.SetInitialize(2, 0);
			// E0203 and E0204 go through their helper methods, so their -1 initial value is set in
			// one place for both the full reset and a single reset.
			ClearE0203();
			ClearE0204();
			_CalcE0301 = DataSetDef.SetInitialize(2, 0);
		}
		/// <summary>
		/// Resets both E01 fields. This is kept apart from ClearE, which does not touch them, so
		/// callers wanting a complete series E reset must call both methods.
		/// </summary>
		public void ClearE01()
		{
			// The order of these two calls does not matter, because each one reassigns a separate
			// field.
			ClearE0101();
			ClearE0102();
		}
		public void ClearE0101()
		{
			// Also callable alone, so E0101 can be reset while E0102 keeps its value.
			_CalcE0101 = DataSetDef.SetInitialize(2, 0);
		}
		public void ClearE0102()
		{
			_CalcE0102 = DataSetDef.SetInitialize(2, 0);
		}
		public void ClearE0203()
		{
			// The initial value is -1 rather than the 0 used by most fields in this file.
			_CalcE0203 = DataSetDef.SetInitialize(2, -1);
		}
		public void ClearE0204()
		{
			// Uses the same -1 initial value as E0203.
			_CalcE0204 = DataSetDef.SetInitialize(2, -1);
		}
		/// <summary>
		/// Reassigns every series F field, F0001 through F2107, with SetInitialize(2, 0). This
		/// includes F2005 to F2107, whose properties are declared at the top of this partial class,
		/// so their values are reset together with the rest of the F series.
		/// </summary>
		public void ClearF()
		{
			// F0001 and F0011 are reset before the numbered groups. Each assignment here is
			// independent of the others, so the order has no effect on the result.
			_CalcF0001 = DataSetDef.SetInitialize(2, 0);
			_CalcF0011 = DataSetDef.SetInitialize(2, 0);
			_CalcF0101 = DataSetDef.SetInitialize(2, 0);
			_CalcF0102 = DataSetDef.SetInitialize(2, 0);
			_CalcF0103 = DataSetDef.SetInitialize(2, 0);
			_CalcF0104 = DataSetDef.SetInitialize(2, 0);
			_CalcF0105 = DataSetDef.SetInitialize(2, 0);
			_CalcF0106 = DataSetDef.SetInitialize(2, 0);
			_CalcF0107 = DataSetDef.SetInitialize(2, 0);
			_CalcF0108 = DataSetDef.SetInitialize(2, 0);
			_CalcF0109 = DataSetDef.SetInitialize(2, 0);
			_CalcF0201 = DataSetDef.SetInitialize(2, 0);
			_CalcF0301 = DataSetDef.SetInitialize(2, 0);
			_CalcF0401 = DataSetDef.SetInitialize(2, 0);
			_CalcF0402 = DataSetDef.SetInitialize(2, 0);
			_CalcF0501 = DataSetDef.SetInitialize(2, 0);
			_CalcF0502 = DataSetDef.SetInitialize(2, 0);
			_CalcF0601 = DataSetDef.SetInitialize(2, 0);
			_CalcF0602 = DataSetDef.SetInitialize(2, 0);
			_CalcF0701 = DataSetDef.SetInitialize(2, 0);
			_CalcF0702 = DataSetDef.SetInitialize(2, 0);
			_CalcF0703 = DataSetDef.SetInitialize(2, 0);
			_CalcF0704 = DataSetDef.SetInitialize(2, 0);
			_CalcF0705 = DataSetDef.SetInitialize(2, 0);
			_CalcF0801 = DataSetDef.SetInitialize(2, 0);
			_CalcF0802 = DataSetDef.SetInitialize(2, 0);
			_CalcF0901 = DataSetDef.SetInitialize(2, 0);
			_CalcF0902 = DataSetDef.SetInitialize(2, 0);
			_CalcF0903 = DataSetDef.SetInitialize(2, 0);
			_CalcF0904 = DataSetDef.SetInitialize(2, 0);
			_CalcF0905 = DataSetDef.SetInitialize(2, 0);
			_CalcF1001 = DataSetDef.SetInitialize(2, 0);
			_CalcF1002 = DataSetDef.SetInitialize(2, 0);
			_CalcF1003 = DataSetDef.SetInitialize(2, 0);
			_CalcF1004 = DataSetDef.SetInitialize(2, 0);
			_CalcF1005 = DataSetDef.SetInitialize(2, 0);
			_CalcF1101 = DataSetDef.SetInitialize(2, 0);
			_CalcF1102 = DataSetDef.SetInitialize(2, 0);
			_CalcF1201 = DataSetDef.SetInitialize(2, 0);
			_CalcF1202 = DataSetDef.SetInitialize(2, 0);
			_CalcF1203 = DataSetDef.SetInitialize(2, 0);
			_CalcF1301 = DataSetDef.SetInitialize(2, 0);
			_CalcF1302 = DataSetDef.SetInitialize(2, 0);
			_CalcF1401 = DataSetDef.SetInitialize(2, 0);
			_CalcF1402 = DataSetDef.SetInitialize(2, 0);
			_CalcF1403 = DataSetDef.SetInitialize(2, 0);
			_CalcF1404 = DataSetDef.SetInitialize(2, 0);
			_CalcF1405 = DataSetDef.SetInitialize(2, 0);
			_CalcF1501 = DataSetDef.SetInitialize(2, 0);
			_CalcF1502 = DataSetDef.SetInitialize(2, 0);
			_CalcF1601 = DataSetDef.SetInitialize(2, 0);
			_CalcF1602 = DataSetDef.SetInitialize(2, 0);
			_CalcF1603 = DataSetDef.SetInitialize(2, 0);
			_CalcF1604 = DataSetDef.SetInitialize(2, 0);
			_CalcF1605 = DataSetDef.SetInitialize(2, 0);
			_CalcF1606 = DataSetDef.SetInitialize(2, 0);
			_CalcF1607 = DataSetDef.SetInitialize(2, 0);
			_CalcF1608 = DataSetDef.SetInitialize(2, 0);
			_CalcF1609 = DataSetDef.SetInitialize(2, 0);
			_CalcF1610 = DataSetDef.SetInitialize(2, 0);
			_CalcF1611 = DataSetDef.SetInitialize(2, 0);
			_CalcF1612 = DataSetDef.SetInitialize(2, 0);
			_CalcF1701 = DataSetDef.SetInitialize(2, 0);
			_CalcF1702 = DataSetDef.SetInitialize(2, 0);
			_CalcF1703 = DataSetDef.SetInitialize(2, 0);
			_CalcF1704 = DataSetDef.SetInitialize(2, 0);
			_CalcF1705 = DataSetDef.SetInitialize(2, 0);
			_CalcF1706 = DataSetDef.SetInitialize(2, 0);
			_CalcF1707 = DataSetDef.SetInitialize(2, 0);
			_CalcF1708 = DataSetDef.SetInitialize(2, 0);
			_CalcF1801 = DataSetDef.SetInitialize(2, 0);
			_CalcF1802 = DataSetDef.SetInitialize(2, 0);
			_CalcF1803 = DataSetDef.SetInitialize(2, 0);
			_CalcF1804 = DataSetDef.SetInitialize(2, 0);
			_CalcF1805 = DataSetDef.SetInitialize(2, 0);
			_CalcF1806 = DataSetDef.SetInitialize(2, 0);
			_CalcF1807 = DataSetDef.SetInitialize(2, 0);
			_CalcF1901 = DataSetDef.SetInitialize(2, 0);
			_CalcF1902 = DataSetDef.SetInitialize(2, 0);
			_CalcF2001 = DataSetDef.SetInitialize(2, 0);
			_CalcF2002 = DataSetDef.SetInitialize(2, 0);
			_CalcF2003 = DataSetDef.SetInitialize(2, 0);
			_CalcF2004 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常回復率UP成功率 計算結果 */
			_CalcF2005 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常回復率UP効果量 計算結果 */
			_CalcF2006 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常回復率UP効果時間 計算結果 */
			_CalcF2007 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常耐性UP成功率 計算結果*/
			_CalcF2008 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常耐性UP効果量 計算結果 */
			_CalcF2009 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常耐性UP効果時間 計算結果 */
			_CalcF2010 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常特攻UP成功率 計算結果 */
			_CalcF2011 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常特攻UP効果量 計算結果 */
			_CalcF2012 = DataSetDef.SetInitialize(2, 0);
            /* 状態異常特攻UP効果時間 計算結果 */
			_CalcF2013 = DataSetDef.SetInitialize(2, 0);
            /* スキルブースト使用回数 計算結果 */
			_CalcF2101 = DataSetDef.SetInitialize(2, 0);
            /* 回復の願い 回復値保存用 */
			_CalcF2102 = DataSetDef.SetInitialize(2, 0);
            /* 変動カウント (最終耐久度:Counter_CoeffFinalCnst, 最終離脱値:Counter_CoeffFinalClose) */
			_CalcF2103 = DataSetDef.SetInitialize(2, 0);
            /* メインBDデータ格納用 */
			_CalcF2104 = DataSetDef.SetInitialize(2, 0);
            /* 変動前最大HP */
			_CalcF2105 = DataSetDef.SetInitialize(2, 0);
            /* パッシブダメージ・ヒールの回数 */
			_CalcF2106 = DataSetDef.SetInitialize(2, 0);
            /* 状態変化の残り時間 */
			_CalcF2107 = DataSetDef.SetInitialize(2, 0);
		}
        /*---------------------------------------------------------------------------------------*/
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAA001 { get { _CalcAA001 = DataSetDef.SetList(_CalcAA001,2); _CalcAA001[0] = Math.Min(9999, Math.Max(-9999, _CalcAA001[0])); return _CalcAA001; } set { _CalcAA001 = value; } }
        /// <summary>
        /// Like CalcAA001, each CalcAA getter clamps element 0 to the range -9999 to 9999 and
        /// writes the clamped number back into the list. For example, 12000 reads as 9999 and
        /// -15000 reads as -9999. Element 1 is returned unclamped.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAA002 { get { _CalcAA002 = DataSetDef.SetList(_CalcAA002,2); _CalcAA002[0] = Math.Min(9999, Math.Max(-9999, _CalcAA002[0])); return _CalcAA002; } set { _CalcAA002 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAA003 { get { _CalcAA003 = DataSetDef.SetList(_CalcAA003,2); _CalcAA003[0] = Math.Min(9999, Math.Max(-9999, _CalcAA003[0])); return _CalcAA003; } set { _CalcAA003 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAA004 { get { _CalcAA004 = DataSetDef.SetList(_CalcAA004,2); _CalcAA004[0] = Math.Min(9999, Math.Max(-9999, _CalcAA004[0])); return _CalcAA004; } set { _CalcAA004 = value; } }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAA005 { get { _CalcAA005 = DataSetDef.SetList(_CalcAA005,2); _CalcAA005[0] = Math.Min(9999, Math.Max(-9999, _CalcAA005[0])); return _CalcAA005; } set { _CalcAA005 = value; } }
        /// <summary>
        /// The clamp runs only in the getter, not in the setter. A list assigned through the
        /// setter, or an element written into the returned list, stays out of range until the
        /// property is next read.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAA006 { get { _CalcAA006 = DataSetDef.SetList(_CalcAA006,2); _CalcAA006[0] = Math.Min(9999, Math.Max(-9999, _CalcAA006[0])); return _CalcAA006; } set { _CalcAA006 = value; } }
        /// <summary>
        /// On each read, element 0 is clamped to 0..2000 and element 1 to 1..99. A stored pair of
        /// (2500, 0) therefore reads back as (2000, 1). Because of the lower bound of 1, element 1
        /// never reads as zero.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB001 { get { _CalcAB001 = DataSetDef.SetList(_CalcAB001,2); _CalcAB001[0] = Math.Min(2000, Math.Max(0, _CalcAB001[0])); _CalcAB001[1] = Math.Min(99, Math.Max(1, _CalcAB001[1])); return _CalcAB001; } set { _CalcAB001 = value; } }
        /// <summary>
        /// Clamps the same way as CalcAB001, except element 0 is capped at 1000, so 1500 reads as
        /// 1000 and -5 reads as 0.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB002 { get { _CalcAB002 = DataSetDef.SetList(_CalcAB002,2); _CalcAB002[0] = Math.Min(1000, Math.Max(0, _CalcAB002[0])); _CalcAB002[1] = Math.Min(99, Math.Max(1, _CalcAB002[1])); return _CalcAB002; } set { _CalcAB002 = value; } }
        /// <summary>
        /// Uses the same ranges as CalcAB002: element 0 stays in 0..1000 and element 1 in 1..99.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB003 { get { _CalcAB003 = DataSetDef.SetList(_CalcAB003,2); _CalcAB003[0] = Math.Min(1000, Math.Max(0, _CalcAB003[0])); _CalcAB003[1] = Math.Min(99, Math.Max(1, _CalcAB003[1])); return _CalcAB003; } set { _CalcAB003 = value; } }
        /// <summary>
        /// Element 0 here has a lower bound of 1 and an upper bound of 9999, so 0 or a negative
        /// value reads as 1. Element 1 keeps the 1..99 range, so 150 reads as 99.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public List<int> CalcAB004 { get { _CalcAB004 = DataSetDef.SetList(_CalcAB004,2); _CalcAB004[0] = Math.Min(9999, Math.Max(1, _CalcAB004[0])); _CalcAB004[1] = Math.Min(99, Math.Max(1, _CalcAB004[1])); return _CalcAB004; } set { _CalcAB004 = value; } }
	}
}//namespace DataSet
