/*
 * Reads, lowers and transfers a battle unit's skill calculation lists. SubSelect and GetSelect
 * turn a skill ID into the name of a "Calc" property at run time, then use reflection to read that
 * list or lower its first two values. The Set methods each move one ID group of Calc lists in from
 * another BattleSkillWork, storing DataSetDef.ListCopy results straight into private backing
 * fields. SetStatus passes the other instance's coefficient and buff objects to the Set methods of
 * the local ones. Two nested helper classes hold an attribute-indexed integer list and the enable
 * and use-count state of a skill to be negated.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// スキル演算用クラス
	/// </summary>
	public partial class BattleSkillWork : DataSetBase
	{
		#region	[外部データ操作]

		#region[データ登録]
		/// <summary>
		/// 計算結果の減算
		/// </summary>
		/// <param name="skillId"></param>
		/// <param name="val"></param>
		public void SubSelect(string skillId, List<int> val)
		{
			// IDs contained in statusId are skipped entirely, so calling this with such an ID
			// changes nothing. Every other ID must match a public property named "Calc" + skillId.
			if (!this.statusId.Contains(skillId))
			{
				string head = "Calc";
				// The property name is built by concatenation, e.g. skillId "SC012" gives
				// "CalcSC012". GetProperty returns null when no public property has that name, and
				// the next line then throws a NullReferenceException, so callers must pass an ID
				// whose property exists on BattleSkillWork.
				var info = typeof(BattleSkillWork).GetProperty(head + skillId);
				// The cast assumes the property is a List<int>; a property of any other type
				// throws InvalidCastException here. Only indexes 0 and 1 are used below, so both
				// this list and val need at least two elements.
				var dat = (List<int>)info.GetValue(this, null);
				// Subtracts with a floor of zero. With dat[0] = 5 and val[0] = 3 the result is 2;
				// with val[0] = 7 it is 0 instead of -2; equal values give 0 by plain subtraction.
				// A negative val[0] never exceeds a non-negative dat[0], so it raises the value
				// instead.
				dat[0] = val[0] > dat[0] ? 0 : dat[0] - val[0];
				// The second element is clamped on its own by the same rule, so [5, 3] minus [7,
				// 1] yields [0, 2].
				dat[1] = val[1] > dat[1] ? 0 : dat[1] - val[1];

				// Writes the list back through the property's setter, not the backing field, so
				// whatever that setter does is applied to the new values.
				info.SetValue(this, dat, null);
			}
		}
		/// <summary>
		/// 計算結果データの取得
		/// </summary>
		/// <param name="skillId"></param>
		/// <returns></returns>
		public List<int> GetSelect(string skillId)
		{
			// Value returned unchanged for IDs in statusId; those IDs never reach the reflection
			// lookup.
			var dat = DataSetDef.SetInitialize(2, 0);
			if (!this.statusId.Contains(skillId))
			{
				var head = "Calc";
				// Uses the same "Calc" + skillId naming as SubSelect. An ID without a matching
				// property makes GetProperty return null and this line throws; a property that is
				// not a List<int> throws InvalidCastException.
				dat = (List<int>)typeof(BattleSkillWork).GetProperty(head + skillId).GetValue(this, null);
			}
			// For looked-up IDs this is the getter's result itself; no new list is built in this
			// method.
			return dat;
		}
		#endregion

		#region[ステータス計算]
		/// <summary>
		/// Transfers only the coefficient and buff state from dat and touches none of the Calc
		/// lists. Calc data has to be moved with the per-group Set methods below.
		/// </summary>
		public void SetStatus(BattleSkillWork dat)
		{
			// Calls Set on the existing local objects instead of replacing the references, so this
			// instance keeps its own _statusCoeff and _statusBuff objects. Both they and dat must
			// be non-null, or the call throws.
			this._statusCoeff.Set(dat.statusCoeff);
			this._statusBuff.Set(dat.statusBuff);
		}

		#endregion

		#region[スキルデータ計算]

		#region[パッシブ：アクション]
		/// <summary>
		/// Every Set method below follows one pattern: read dat's public CalcXX property and store
		/// the ListCopy result in this instance's private _CalcXX field. This bypasses the property
		/// setters, unlike SubSelect. Only the IDs named in a method are transferred, and every
		/// other Calc list keeps its current value. A null dat throws on the first line.
		/// </summary>
		public void SetAA(BattleSkillWork dat)
		{
			this._CalcAA001 = DataSetDef.ListCopy(dat.CalcAA001);
			this._CalcAA002 = DataSetDef.ListCopy(dat.CalcAA002);
			this._CalcAA003 = DataSetDef.ListCopy(dat.CalcAA003);
			this._CalcAA004 = DataSetDef.ListCopy(dat.CalcAA004);
			this._CalcAA005 = DataSetDef.ListCopy(dat.CalcAA005);
			this._CalcAA006 = DataSetDef.ListCopy(dat.CalcAA006);
		}
		/// <summary>
		/// Covers the AB lists from 001 through 017 in sequence; adding an ID means adding one more
		/// line with its field and property.
		/// </summary>
		public void SetAB(BattleSkillWork dat)
		{
			this._CalcAB001 = DataSetDef.ListCopy(dat.CalcAB001);
			this._CalcAB002 = DataSetDef.ListCopy(dat.CalcAB002);
			this._CalcAB003 = DataSetDef.ListCopy(dat.CalcAB003);
			this._CalcAB004 = DataSetDef.ListCopy(dat.CalcAB004);
			this._CalcAB005 = DataSetDef.ListCopy(dat.CalcAB005);
			this._CalcAB006 = DataSetDef.ListCopy(dat.CalcAB006);
			this._CalcAB007 = DataSetDef.ListCopy(dat.CalcAB007);
			this._CalcAB008 = DataSetDef.ListCopy(dat.CalcAB008);
			this._CalcAB009 = DataSetDef.ListCopy(dat.CalcAB009);
			this._CalcAB010 = DataSetDef.ListCopy(dat.CalcAB010);
			this._CalcAB011 = DataSetDef.ListCopy(dat.CalcAB011);
			this._CalcAB012 = DataSetDef.ListCopy(dat.CalcAB012);
			this._CalcAB013 = DataSetDef.ListCopy(dat.CalcAB013);
			this._CalcAB014 = DataSetDef.ListCopy(dat.CalcAB014);
			this._CalcAB015 = DataSetDef.ListCopy(dat.CalcAB015);
			this._CalcAB016 = DataSetDef.ListCopy(dat.CalcAB016);
			this._CalcAB017 = DataSetDef.ListCopy(dat.CalcAB017);
		}
		/// <summary>
		/// The largest action group. Each line writes a different field and reads only dat, so the
		/// lines can be reordered or extended one ID at a time without affecting each other.
		/// </summary>
		public void SetAC(BattleSkillWork dat)
		{
			this._CalcAC001 = DataSetDef.ListCopy(dat.CalcAC001);
			this._CalcAC002 = DataSetDef.ListCopy(dat.CalcAC002);
			this._CalcAC003 = DataSetDef.ListCopy(dat.CalcAC003);
			this._CalcAC004 = DataSetDef.ListCopy(dat.CalcAC004);
			this._CalcAC005 = DataSetDef.ListCopy(dat.CalcAC005);
			this._CalcAC006 = DataSetDef.ListCopy(dat.CalcAC006);
			this._CalcAC007 = DataSetDef.ListCopy(dat.CalcAC007);
			this._CalcAC008 = DataSetDef.ListCopy(dat.CalcAC008);
			this._CalcAC009 = DataSetDef.ListCopy(dat.CalcAC009);
			this._CalcAC010 = DataSetDef.ListCopy(dat.CalcAC010);
			this._CalcAC011 = DataSetDef.ListCopy(dat.CalcAC011);
			this._CalcAC012 = DataSetDef.ListCopy(dat.CalcAC012);
			this._CalcAC013 = DataSetDef.ListCopy(dat.CalcAC013);
			this._CalcAC014 = DataSetDef.ListCopy(dat.CalcAC014);
			this._CalcAC015 = DataSetDef.ListCopy(dat.CalcAC015);
			this._CalcAC016 = DataSetDef.ListCopy(dat.CalcAC016);
			this._CalcAC017 = DataSetDef.ListCopy(dat.CalcAC017);
			this._CalcAC018 = DataSetDef.ListCopy(dat.CalcAC018);
			this._CalcAC019 = DataSetDef.ListCopy(dat.CalcAC019);
			this._CalcAC020 = DataSetDef.ListCopy(dat.CalcAC020);
			this._CalcAC021 = DataSetDef.ListCopy(dat.CalcAC021);
			this._CalcAC022 = DataSetDef.ListCopy(dat.CalcAC022);
			this._CalcAC023 = DataSetDef.ListCopy(dat.CalcAC023);
			this._CalcAC024 = DataSetDef.ListCopy(dat.CalcAC024);
			this._CalcAC025 = DataSetDef.ListCopy(dat.CalcAC025);
			this._CalcAC027 = DataSetDef.ListCopy(dat.CalcAC027);
			this._CalcAC028 = DataSetDef.ListCopy(dat.CalcAC028);
			this._CalcAC029 = DataSetDef.ListCopy(dat.CalcAC029);
			this._CalcAC030 = DataSetDef.ListCopy(dat.CalcAC030);
			this._CalcAC031 = DataSetDef.ListCopy(dat.CalcAC031);
			this._CalcAC032 = DataSetDef.ListCopy(dat.CalcAC032);
			this._CalcAC033 = DataSetDef.ListCopy(dat.CalcAC033);
			this._CalcAC034 = DataSetDef.ListCopy(dat.CalcAC034);
			this._CalcAC035 = DataSetDef.ListCopy(dat.CalcAC035);
			this._CalcAC036 = DataSetDef.ListCopy(dat.CalcAC036);
			this._CalcAC037 = DataSetDef.ListCopy(dat.CalcAC037);
			this._CalcAC038 = DataSetDef.ListCopy(dat.CalcAC038);
			this._CalcAC039 = DataSetDef.ListCopy(dat.CalcAC039);
			this._CalcAC040 = DataSetDef.ListCopy(dat.CalcAC040);
			this._CalcAC041 = DataSetDef.ListCopy(dat.CalcAC041);
			this._CalcAC042 = DataSetDef.ListCopy(dat.CalcAC042);
			this._CalcAC043 = DataSetDef.ListCopy(dat.CalcAC043);
			this._CalcAC044 = DataSetDef.ListCopy(dat.CalcAC044);
			this._CalcAC045 = DataSetDef.ListCopy(dat.CalcAC045);
			this._CalcAC046 = DataSetDef.ListCopy(dat.CalcAC046);
			this._CalcAC047 = DataSetDef.ListCopy(dat.CalcAC047);
			this._CalcAC048 = DataSetDef.ListCopy(dat.CalcAC048);
			this._CalcAC050 = DataSetDef.ListCopy(dat.CalcAC050);
			this._CalcAC051 = DataSetDef.ListCopy(dat.CalcAC051);
			this._CalcAC052 = DataSetDef.ListCopy(dat.CalcAC052);
			this._CalcAC053 = DataSetDef.ListCopy(dat.CalcAC053);
			this._CalcAC054 = DataSetDef.ListCopy(dat.CalcAC054);
			this._CalcAC055 = DataSetDef.ListCopy(dat.CalcAC055);
			this._CalcAC056 = DataSetDef.ListCopy(dat.CalcAC056);
			this._CalcAC057 = DataSetDef.ListCopy(dat.CalcAC057);
			this._CalcAC058 = DataSetDef.ListCopy(dat.CalcAC058);
			this._CalcAC059 = DataSetDef.ListCopy(dat.CalcAC059);
			this._CalcAC060 = DataSetDef.ListCopy(dat.CalcAC060);
			this._CalcAC061 = DataSetDef.ListCopy(dat.CalcAC061);
			this._CalcAC062 = DataSetDef.ListCopy(dat.CalcAC062);
			this._CalcAC063 = DataSetDef.ListCopy(dat.CalcAC063);
			this._CalcAC064 = DataSetDef.ListCopy(dat.CalcAC064);
			this._CalcAC065 = DataSetDef.ListCopy(dat.CalcAC065);
			this._CalcAC066 = DataSetDef.ListCopy(dat.CalcAC066);
		}
		/// <summary>
		/// The assignments are not in numeric order. This has no effect, because each line writes a
		/// separate field and the source dat is only read.
		/// </summary>
		public void SetAD(BattleSkillWork dat)
		{
			this._CalcAD004 = DataSetDef.ListCopy(dat.CalcAD004);
			this._CalcAD005 = DataSetDef.ListCopy(dat.CalcAD005);
			this._CalcAD002 = DataSetDef.ListCopy(dat.CalcAD002);
			this._CalcAD007 = DataSetDef.ListCopy(dat.CalcAD007);
			this._CalcAD008 = DataSetDef.ListCopy(dat.CalcAD008);
			this._CalcAD001 = DataSetDef.ListCopy(dat.CalcAD001);
			this._CalcAD011 = DataSetDef.ListCopy(dat.CalcAD011);
			this._CalcAD010 = DataSetDef.ListCopy(dat.CalcAD010);
			this._CalcAD012 = DataSetDef.ListCopy(dat.CalcAD012);
			this._CalcAD006 = DataSetDef.ListCopy(dat.CalcAD006);
			this._CalcAD009 = DataSetDef.ListCopy(dat.CalcAD009);
			this._CalcAD013 = DataSetDef.ListCopy(dat.CalcAD013);
		}
		/// <summary>
		/// Covers three AG lists, 001 through 003.
		/// </summary>
		public void SetAG(BattleSkillWork dat)
		{
			this._CalcAG001 = DataSetDef.ListCopy(dat.CalcAG001);
			this._CalcAG002 = DataSetDef.ListCopy(dat.CalcAG002);
			this._CalcAG003 = DataSetDef.ListCopy(dat.CalcAG003);
		}

		#endregion

		#region[パッシブ：状態]
		/// <summary>
		/// Copies SA001 through SA019, then a selection of 1xx IDs; only the IDs listed here are
		/// carried over from dat.
		/// </summary>
		public void SetSA(BattleSkillWork dat)
		{
			this._CalcSA001 = DataSetDef.ListCopy(dat.CalcSA001);
			this._CalcSA002 = DataSetDef.ListCopy(dat.CalcSA002);
			this._CalcSA003 = DataSetDef.ListCopy(dat.CalcSA003);
			this._CalcSA004 = DataSetDef.ListCopy(dat.CalcSA004);
			this._CalcSA005 = DataSetDef.ListCopy(dat.CalcSA005);
			this._CalcSA006 = DataSetDef.ListCopy(dat.CalcSA006);
			this._CalcSA007 = DataSetDef.ListCopy(dat.CalcSA007);
			this._CalcSA008 = DataSetDef.ListCopy(dat.CalcSA008);
			this._CalcSA009 = DataSetDef.ListCopy(dat.CalcSA009);
			this._CalcSA010 = DataSetDef.ListCopy(dat.CalcSA010);
			this._CalcSA011 = DataSetDef.ListCopy(dat.CalcSA011);
			this._CalcSA012 = DataSetDef.ListCopy(dat.CalcSA012);
			this._CalcSA013 = DataSetDef.ListCopy(dat.CalcSA013);
			this._CalcSA014 = DataSetDef.ListCopy(dat.CalcSA014);
			this._CalcSA015 = DataSetDef.ListCopy(dat.CalcSA015);
			this._CalcSA016 = DataSetDef.ListCopy(dat.CalcSA016);
			this._CalcSA017 = DataSetDef.ListCopy(dat.CalcSA017);
			this._CalcSA018 = DataSetDef.ListCopy(dat.CalcSA018);
			this._CalcSA019 = DataSetDef.ListCopy(dat.CalcSA019);
			this._CalcSA102 = DataSetDef.ListCopy(dat.CalcSA102);
			this._CalcSA105 = DataSetDef.ListCopy(dat.CalcSA105);
			this._CalcSA106 = DataSetDef.ListCopy(dat.CalcSA106);
			this._CalcSA107 = DataSetDef.ListCopy(dat.CalcSA107);
			this._CalcSA108 = DataSetDef.ListCopy(dat.CalcSA108);
			this._CalcSA109 = DataSetDef.ListCopy(dat.CalcSA109);
			this._CalcSA112 = DataSetDef.ListCopy(dat.CalcSA112);
			this._CalcSA117 = DataSetDef.ListCopy(dat.CalcSA117);
			this._CalcSA118 = DataSetDef.ListCopy(dat.CalcSA118);
			this._CalcSA119 = DataSetDef.ListCopy(dat.CalcSA119);
			this._CalcSA120 = DataSetDef.ListCopy(dat.CalcSA120);
			this._CalcSA121 = DataSetDef.ListCopy(dat.CalcSA121);
			this._CalcSA123 = DataSetDef.ListCopy(dat.CalcSA123);
			this._CalcSA124 = DataSetDef.ListCopy(dat.CalcSA124);
			this._CalcSA125 = DataSetDef.ListCopy(dat.CalcSA125);
			this._CalcSA130 = DataSetDef.ListCopy(dat.CalcSA130);
		}
		/// <summary>
		/// Copies SB001 through SB006 plus SB103 and SB104.
		/// </summary>
		public void SetSB(BattleSkillWork dat)
		{
			this._CalcSB001 = DataSetDef.ListCopy(dat.CalcSB001);
			this._CalcSB002 = DataSetDef.ListCopy(dat.CalcSB002);
			this._CalcSB003 = DataSetDef.ListCopy(dat.CalcSB003);
			this._CalcSB004 = DataSetDef.ListCopy(dat.CalcSB004);
			this._CalcSB005 = DataSetDef.ListCopy(dat.CalcSB005);
			this._CalcSB006 = DataSetDef.ListCopy(dat.CalcSB006);
			this._CalcSB103 = DataSetDef.ListCopy(dat.CalcSB103);
			this._CalcSB104 = DataSetDef.ListCopy(dat.CalcSB104);
		}
		/// <summary>
		/// Copies SC001 through SC061, then SC070, SC071 and a selection of 1xx IDs. Any SC
		/// property not named here stays as it was.
		/// </summary>
		public void SetSC(BattleSkillWork dat)
		{
			this._CalcSC001 = DataSetDef.ListCopy(dat.CalcSC001);
			this._CalcSC002 = DataSetDef.ListCopy(dat.CalcSC002);
			this._CalcSC003 = DataSetDef.ListCopy(dat.CalcSC003);
			this._CalcSC004 = DataSetDef.ListCopy(dat.CalcSC004);
			this._CalcSC005 = DataSetDef.ListCopy(dat.CalcSC005);
			this._CalcSC006 = DataSetDef.ListCopy(dat.CalcSC006);
			this._CalcSC007 = DataSetDef.ListCopy(dat.CalcSC007);
			this._CalcSC008 = DataSetDef.ListCopy(dat.CalcSC008);
			this._CalcSC009 = DataSetDef.ListCopy(dat.CalcSC009);
			this._CalcSC010 = DataSetDef.ListCopy(dat.CalcSC010);
			this._CalcSC011 = DataSetDef.ListCopy(dat.CalcSC011);
			this._CalcSC012 = DataSetDef.ListCopy(dat.CalcSC012);
			this._CalcSC013 = DataSetDef.ListCopy(dat.CalcSC013);
			this._CalcSC014 = DataSetDef.ListCopy(dat.CalcSC014);
			this._CalcSC015 = DataSetDef.ListCopy(dat.CalcSC015);
			this._CalcSC016 = DataSetDef.ListCopy(dat.CalcSC016);
			this._CalcSC017 = DataSetDef.ListCopy(dat.CalcSC017);
			this._CalcSC018 = DataSetDef.ListCopy(dat.CalcSC018);
			this._CalcSC019 = DataSetDef.ListCopy(dat.CalcSC019);
			this._CalcSC020 = DataSetDef.ListCopy(dat.CalcSC020);
			this._CalcSC021 = DataSetDef.ListCopy(dat.CalcSC021);
			this._CalcSC022 = DataSetDef.ListCopy(dat.CalcSC022);
			this._CalcSC023 = DataSetDef.ListCopy(dat.CalcSC023);
			this._CalcSC024 = DataSetDef.ListCopy(dat.CalcSC024);
			this._CalcSC025 = DataSetDef.ListCopy(dat.CalcSC025);
			this._CalcSC026 = DataSetDef.ListCopy(dat.CalcSC026);
			this._CalcSC027 = DataSetDef.ListCopy(dat.CalcSC027);
			this._CalcSC028 = DataSetDef.ListCopy(dat.CalcSC028);
			this._CalcSC029 = DataSetDef.ListCopy(dat.CalcSC029);
			this._CalcSC030 = DataSetDef.ListCopy(dat.CalcSC030);
			this._CalcSC031 = DataSetDef.ListCopy(dat.CalcSC031);
			this._CalcSC032 = DataSetDef.ListCopy(dat.CalcSC032);
			this._CalcSC033 = DataSetDef.ListCopy(dat.CalcSC033);
			this._CalcSC034 = DataSetDef.ListCopy(dat.CalcSC034);
			this._CalcSC035 = DataSetDef.ListCopy(dat.CalcSC035);
			this._CalcSC036 = DataSetDef.ListCopy(dat.CalcSC036);
			this._CalcSC037 = DataSetDef.ListCopy(dat.CalcSC037);
			this._CalcSC038 = DataSetDef.ListCopy(dat.CalcSC038);
			this._CalcSC039 = DataSetDef.ListCopy(dat.CalcSC039);
			this._CalcSC040 = DataSetDef.ListCopy(dat.CalcSC040);
			this._CalcSC041 = DataSetDef.ListCopy(dat.CalcSC041);
			this._CalcSC042 = DataSetDef.ListCopy(dat.CalcSC042);
			this._CalcSC043 = DataSetDef.ListCopy(dat.CalcSC043);
			this._CalcSC044 = DataSetDef.ListCopy(dat.CalcSC044);
			this._CalcSC045 = DataSetDef.ListCopy(dat.CalcSC045);
			this._CalcSC046 = DataSetDef.ListCopy(dat.CalcSC046);
			this._CalcSC047 = DataSetDef.ListCopy(dat.CalcSC047);
			this._CalcSC048 = DataSetDef.ListCopy(dat.CalcSC048);
			this._CalcSC049 = DataSetDef.ListCopy(dat.CalcSC049);
			this._CalcSC050 = DataSetDef.ListCopy(dat.CalcSC050);
			this._CalcSC051 = DataSetDef.ListCopy(dat.CalcSC051);
			this._CalcSC052 = DataSetDef.ListCopy(dat.CalcSC052);
			this._CalcSC053 = DataSetDef.ListCopy(dat.CalcSC053);
			this._CalcSC054 = DataSetDef.ListCopy(dat.CalcSC054);
			this._CalcSC055 = DataSetDef.ListCopy(dat.CalcSC055);
			this._CalcSC056 = DataSetDef.ListCopy(dat.CalcSC056);
			this._CalcSC057 = DataSetDef.ListCopy(dat.CalcSC057);
			this._CalcSC058 = DataSetDef.ListCopy(dat.CalcSC058);
			this._CalcSC059 = DataSetDef.ListCopy(dat.CalcSC059);
			this._CalcSC060 = DataSetDef.ListCopy(dat.CalcSC060);
			this._CalcSC061 = DataSetDef.ListCopy(dat.CalcSC061);
			this._CalcSC070 = DataSetDef.ListCopy(dat.CalcSC070);
			this._CalcSC071 = DataSetDef.ListCopy(dat.CalcSC071);
			this._CalcSC105 = DataSetDef.ListCopy(dat.CalcSC105);
			this._CalcSC106 = DataSetDef.ListCopy(dat.CalcSC106);
			this._CalcSC111 = DataSetDef.ListCopy(dat.CalcSC111);
			this._CalcSC117 = DataSetDef.ListCopy(dat.CalcSC117);
			this._CalcSC119 = DataSetDef.ListCopy(dat.CalcSC119);
			this._CalcSC120 = DataSetDef.ListCopy(dat.CalcSC120);
			this._CalcSC121 = DataSetDef.ListCopy(dat.CalcSC121);
			this._CalcSC122 = DataSetDef.ListCopy(dat.CalcSC122);
			this._CalcSC123 = DataSetDef.ListCopy(dat.CalcSC123);
			this._CalcSC124 = DataSetDef.ListCopy(dat.CalcSC124);
			this._CalcSC125 = DataSetDef.ListCopy(dat.CalcSC125);
			this._CalcSC126 = DataSetDef.ListCopy(dat.CalcSC126);
			this._CalcSC127 = DataSetDef.ListCopy(dat.CalcSC127);
			this._CalcSC128 = DataSetDef.ListCopy(dat.CalcSC128);
			this._CalcSC129 = DataSetDef.ListCopy(dat.CalcSC129);
			this._CalcSC157 = DataSetDef.ListCopy(dat.CalcSC157);
			this._CalcSC158 = DataSetDef.ListCopy(dat.CalcSC158);
			this._CalcSC159 = DataSetDef.ListCopy(dat.CalcSC159);
			this._CalcSC160 = DataSetDef.ListCopy(dat.CalcSC160);
			this._CalcSC161 = DataSetDef.ListCopy(dat.CalcSC161);
		}
		/// <summary>
		/// Copies SE001 through SE034 in sequence.
		/// </summary>
		public void SetSE(BattleSkillWork dat)
		{
			this._CalcSE001 = DataSetDef.ListCopy(dat.CalcSE001);
			this._CalcSE002 = DataSetDef.ListCopy(dat.CalcSE002);
			this._CalcSE003 = DataSetDef.ListCopy(dat.CalcSE003);
			this._CalcSE004 = DataSetDef.ListCopy(dat.CalcSE004);
			this._CalcSE005 = DataSetDef.ListCopy(dat.CalcSE005);
			this._CalcSE006 = DataSetDef.ListCopy(dat.CalcSE006);
			this._CalcSE007 = DataSetDef.ListCopy(dat.CalcSE007);
			this._CalcSE008 = DataSetDef.ListCopy(dat.CalcSE008);
			this._CalcSE009 = DataSetDef.ListCopy(dat.CalcSE009);
			this._CalcSE010 = DataSetDef.ListCopy(dat.CalcSE010);
			this._CalcSE011 = DataSetDef.ListCopy(dat.CalcSE011);
			this._CalcSE012 = DataSetDef.ListCopy(dat.CalcSE012);
			this._CalcSE013 = DataSetDef.ListCopy(dat.CalcSE013);
			this._CalcSE014 = DataSetDef.ListCopy(dat.CalcSE014);
			this._CalcSE015 = DataSetDef.ListCopy(dat.CalcSE015);
			this._CalcSE016 = DataSetDef.ListCopy(dat.CalcSE016);
			this._CalcSE017 = DataSetDef.ListCopy(dat.CalcSE017);
			this._CalcSE018 = DataSetDef.ListCopy(dat.CalcSE018);
			this._CalcSE019 = DataSetDef.ListCopy(dat.CalcSE019);
			this._CalcSE020 = DataSetDef.ListCopy(dat.CalcSE020);
			this._CalcSE021 = DataSetDef.ListCopy(dat.CalcSE021);
			this._CalcSE022 = DataSetDef.ListCopy(dat.CalcSE022);
			this._CalcSE023 = DataSetDef.ListCopy(dat.CalcSE023);
			this._CalcSE024 = DataSetDef.ListCopy(dat.CalcSE024);
			this._CalcSE025 = DataSetDef.ListCopy(dat.CalcSE025);
			this._CalcSE026 = DataSetDef.ListCopy(dat.CalcSE026);
			this._CalcSE027 = DataSetDef.ListCopy(dat.CalcSE027);
			this._CalcSE028 = DataSetDef.ListCopy(dat.CalcSE028);
			this._CalcSE029 = DataSetDef.ListCopy(dat.CalcSE029);
			this._CalcSE030 = DataSetDef.ListCopy(dat.CalcSE030);
			this._CalcSE031 = DataSetDef.ListCopy(dat.CalcSE031);
			this._CalcSE032 = DataSetDef.ListCopy(dat.CalcSE032);
			this._CalcSE033 = DataSetDef.ListCopy(dat.CalcSE033);
			this._CalcSE034 = DataSetDef.ListCopy(dat.CalcSE034);
		}
		#endregion

		#region[パッシブ：フィールド]

		/// <summary>
		/// Copies the listed DE IDs only, starting at DE014; DE IDs below that are not touched by
		/// this method.
		/// </summary>
		public void SetDE(BattleSkillWork dat)
		{
			this._CalcDE014 = DataSetDef.ListCopy(dat.CalcDE014);
			this._CalcDE017 = DataSetDef.ListCopy(dat.CalcDE017);
			this._CalcDE018 = DataSetDef.ListCopy(dat.CalcDE018);
			this._CalcDE019 = DataSetDef.ListCopy(dat.CalcDE019);
			this._CalcDE020 = DataSetDef.ListCopy(dat.CalcDE020);
			this._CalcDE021 = DataSetDef.ListCopy(dat.CalcDE021);
			this._CalcDE023 = DataSetDef.ListCopy(dat.CalcDE023);
			this._CalcDE029 = DataSetDef.ListCopy(dat.CalcDE029);
			this._CalcDE030 = DataSetDef.ListCopy(dat.CalcDE030);
			this._CalcDE031 = DataSetDef.ListCopy(dat.CalcDE031);
			this._CalcDE032 = DataSetDef.ListCopy(dat.CalcDE032);
			this._CalcDE033 = DataSetDef.ListCopy(dat.CalcDE033);
			this._CalcDE034 = DataSetDef.ListCopy(dat.CalcDE034);
			this._CalcDE035 = DataSetDef.ListCopy(dat.CalcDE035);
			this._CalcDE036 = DataSetDef.ListCopy(dat.CalcDE036);
			this._CalcDE037 = DataSetDef.ListCopy(dat.CalcDE037);
		}

		/// <summary>
		/// The SF group has a single list, SF001.
		/// </summary>
		public void SetSF(BattleSkillWork dat)
		{
			this._CalcSF001 = DataSetDef.ListCopy(dat.CalcSF001);
		}
		#endregion
		#endregion
		#endregion
		#region	[委任クラス]
		/// <summary>
		/// 属性ダメージ補正
		/// </summary>
		public class AttributeDamageList
		{
			/// <summary>
			/// IgnoreDataMember keeps val out of DataContract serialization, so its contents are
			/// not written out with the object.
			/// </summary>
			[IgnoreDataMember]
			public List<int> val;

			public AttributeDamageList()
			{
				// Built by DataSetDef.SetInitialize from STR_ATTRIBUTE.Count and 0. This ties the
				// list's length to the number of entries in STR_ATTRIBUTE, so an index into that
				// collection is also an index into val.
				this.val = DataSetDef.SetInitialize(DataSetDef.STR_ATTRIBUTE.Count, 0);
			}
		}
		/// <summary>
		///  無効対象スキル
		/// </summary>
		public class NegateSkill
		{
			/// <summary>
			/// Every field and property of NegateSkill carries IgnoreDataMember, so none of this
			/// state is part of a DataContract serialization of the class.
			/// </summary>
			[IgnoreDataMember]
			private SkillConfig.SkillBase _skill;
			[IgnoreDataMember]
			public SkillConfig.SkillBase skill { get { return this._skill; } set { this._skill = value; } }
			/// <summary>
			/// Reset to false by both Clear and Init.
			/// </summary>
			[IgnoreDataMember]
			private bool _flgEnable;
			[IgnoreDataMember]
			public bool flgEnable { get { return this._flgEnable; } set { this._flgEnable = value; } }
			/// <summary>
			/// Unlike the other flags, CheckRun survives Clear and is reset only by Init.
			/// </summary>
			[IgnoreDataMember]
			private bool _CheckRun;
			[IgnoreDataMember]
			public bool CheckRun { get { return this._CheckRun; } set { this._CheckRun = value; } }

			/// <summary>
			/// Reset to false by both Clear and Init, together with flgEnable and the skill
			/// reference.
			/// </summary>
			[IgnoreDataMember]
			private bool _flgSubUseCount;
			[IgnoreDataMember]
			public bool flgSubUseCount { get { return this._flgSubUseCount; } set { this._flgSubUseCount = value; } }

			/// <summary>
			/// Construction runs Init, so a new instance starts with no skill and all three flags
			/// false.
			/// </summary>
			public NegateSkill()
			{
				this.Init();
			}
			/// <summary>
			/// Full reset: everything Clear resets, plus CheckRun.
			/// </summary>
			public void Init()
			{
				this.Clear();
				// Set after Clear, which never touches this flag, so the order of the two steps
				// does not matter for the final state.
				this._CheckRun = false;
			}
			/// <summary>
			/// Partial reset that drops the skill and turns off flgEnable and flgSubUseCount but
			/// leaves CheckRun as it was. A caller can clear the target while keeping the CheckRun
			/// value.
			/// </summary>
			public void Clear()
			{
				this._skill = null;
				this._flgEnable = false;
				this._flgSubUseCount = false;
			}
		}
		#endregion
	}

}
