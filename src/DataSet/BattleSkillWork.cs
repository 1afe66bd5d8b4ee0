/*
 * Holds battle work values, mostly int lists built with a size argument of 2, and resets them
 * through Clear methods that cascade. Init, ClearWorkAll and the series methods each call narrower
 * Clear methods, and those either call Init on status objects or replace list fields with the
 * result of DataSetDef.SetInitialize. The CalcMC and CalcMD properties read their backing fields
 * through DataSetDef.SetList, and some of them clamp the first element on every read. A copy
 * constructor duplicates an instance by reflecting over its fields. ClearSelect resets one Calc
 * property chosen by a skill id string, unless that id is in the excluded statusId list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace DataSet
{
	public partial class BattleSkillWork : DataSetBase
	{
		/// <summary>
		/// IgnoreDataMember keeps this property out of DataContract serialization. The getter
		/// passes the backing field through DataSetDef.SetList with a size argument of 2 and stores
		/// the result back before returning it, so a read can replace the stored list. The setter
		/// stores the given reference as is, including null, and the next read hands that value to
		/// SetList. CalcMC02 to CalcMC11 and the unclamped CalcMD properties follow this same
		/// pattern.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcMC01
		{
			get
			{
				this._CalcMC01 = DataSetDef.SetList<int>(this._CalcMC01, 2);
				return this._CalcMC01;
			}
			set
			{
				this._CalcMC01 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC02
		{
			get
			{
				this._CalcMC02 = DataSetDef.SetList<int>(this._CalcMC02, 2);
				return this._CalcMC02;
			}
			set
			{
				this._CalcMC02 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC03
		{
			get
			{
				this._CalcMC03 = DataSetDef.SetList<int>(this._CalcMC03, 2);
				return this._CalcMC03;
			}
			set
			{
				this._CalcMC03 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC04
		{
			get
			{
				this._CalcMC04 = DataSetDef.SetList<int>(this._CalcMC04, 2);
				return this._CalcMC04;
			}
			set
			{
				this._CalcMC04 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC05
		{
			get
			{
				this._CalcMC05 = DataSetDef.SetList<int>(this._CalcMC05, 2);
				return this._CalcMC05;
			}
			set
			{
				this._CalcMC05 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC06
		{
			get
			{
				this._CalcMC06 = DataSetDef.SetList<int>(this._CalcMC06, 2);
				return this._CalcMC06;
			}
			set
			{
				this._CalcMC06 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC07
		{
			get
			{
				this._CalcMC07 = DataSetDef.SetList<int>(this._CalcMC07, 2);
				return this._CalcMC07;
			}
			set
			{
				this._CalcMC07 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC08
		{
			get
			{
				this._CalcMC08 = DataSetDef.SetList<int>(this._CalcMC08, 2);
				return this._CalcMC08;
			}
			set
			{
				this._CalcMC08 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC09
		{
			get
			{
				this._CalcMC09 = DataSetDef.SetList<int>(this._CalcMC09, 2);
				return this._CalcMC09;
			}
			set
			{
				this._CalcMC09 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC10
		{
			get
			{
				this._CalcMC10 = DataSetDef.SetList<int>(this._CalcMC10, 2);
				return this._CalcMC10;
			}
			set
			{
				this._CalcMC10 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC11
		{
			get
			{
				this._CalcMC11 = DataSetDef.SetList<int>(this._CalcMC11, 2);
				return this._CalcMC11;
			}
			set
			{
				this._CalcMC11 = value;
			}
		}

		/// <summary>
		/// CalcMC12 to CalcMC15 all share the single MC2 bound pair, while each clamped CalcMD
		/// property names its own pair of bounds.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcMC12
		{
			get
			{
				this._CalcMC12 = DataSetDef.SetList<int>(this._CalcMC12, 2);
				// Only element 0 is clamped, and the result is written back into the stored list,
				// so a plain read can change stored data; element 1 is never limited. Math.Max
				// first lifts a value below the MIN constant, then Math.Min cuts a value above the
				// MAX constant. If the bounds were 0 and 100, a stored 150 would read as 100 and
				// -5 as 0. If MIN exceeded MAX, every read would give MAX, because Math.Min runs
				// last.
				this._CalcMC12[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MC2, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MC2, this._CalcMC12[0]));
				return this._CalcMC12;
			}
			set
			{
				// The setter does no range check, so an out-of-range element 0 stays in the list
				// until the next get clamps it.
				this._CalcMC12 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC13
		{
			get
			{
				this._CalcMC13 = DataSetDef.SetList<int>(this._CalcMC13, 2);
				this._CalcMC13[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MC2, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MC2, this._CalcMC13[0]));
				return this._CalcMC13;
			}
			set
			{
				this._CalcMC13 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC14
		{
			get
			{
				this._CalcMC14 = DataSetDef.SetList<int>(this._CalcMC14, 2);
				this._CalcMC14[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MC2, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MC2, this._CalcMC14[0]));
				return this._CalcMC14;
			}
			set
			{
				this._CalcMC14 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMC15
		{
			get
			{
				this._CalcMC15 = DataSetDef.SetList<int>(this._CalcMC15, 2);
				this._CalcMC15[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MC2, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MC2, this._CalcMC15[0]));
				return this._CalcMC15;
			}
			set
			{
				this._CalcMC15 = value;
			}
		}

		/// <summary>
		/// This clamps like CalcMC12, but against the MD00 bounds. CalcMD01 to CalcMD04, CalcMD07,
		/// CalcMD08, CalcMD11 and CalcMD12 do the same with their own bounds. CalcMD05, CalcMD06,
		/// CalcMD09, CalcMD10, CalcMD13, CalcMD14 and CalcMD15 are not clamped.
		/// </summary>
		[IgnoreDataMember]
		public List<int> CalcMD00
		{
			get
			{
				this._CalcMD00 = DataSetDef.SetList<int>(this._CalcMD00, 2);
				this._CalcMD00[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MD00, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MD00, this._CalcMD00[0]));
				return this._CalcMD00;
			}
			set
			{
				this._CalcMD00 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD01
		{
			get
			{
				this._CalcMD01 = DataSetDef.SetList<int>(this._CalcMD01, 2);
				this._CalcMD01[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MD01, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MD01, this._CalcMD01[0]));
				return this._CalcMD01;
			}
			set
			{
				this._CalcMD01 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD02
		{
			get
			{
				this._CalcMD02 = DataSetDef.SetList<int>(this._CalcMD02, 2);
				this._CalcMD02[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MD02, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MD02, this._CalcMD02[0]));
				return this._CalcMD02;
			}
			set
			{
				this._CalcMD02 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD03
		{
			get
			{
				this._CalcMD03 = DataSetDef.SetList<int>(this._CalcMD03, 2);
				this._CalcMD03[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MD03, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MD03, this._CalcMD03[0]));
				return this._CalcMD03;
			}
			set
			{
				this._CalcMD03 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD04
		{
			get
			{
				this._CalcMD04 = DataSetDef.SetList<int>(this._CalcMD04, 2);
				this._CalcMD04[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MD04, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MD04, this._CalcMD04[0]));
				return this._CalcMD04;
			}
			set
			{
				this._CalcMD04 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD05
		{
			get
			{
				this._CalcMD05 = DataSetDef.SetList<int>(this._CalcMD05, 2);
				return this._CalcMD05;
			}
			set
			{
				this._CalcMD05 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD06
		{
			get
			{
				this._CalcMD06 = DataSetDef.SetList<int>(this._CalcMD06, 2);
				return this._CalcMD06;
			}
			set
			{
				this._CalcMD06 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD07
		{
			get
			{
				this._CalcMD07 = DataSetDef.SetList<int>(this._CalcMD07, 2);
				this._CalcMD07[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MD07, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MD07, this._CalcMD07[0]));
				return this._CalcMD07;
			}
			set
			{
				this._CalcMD07 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD08
		{
			get
			{
				this._CalcMD08 = DataSetDef.SetList<int>(this._CalcMD08, 2);
				this._CalcMD08[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MD08, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MD08, this._CalcMD08[0]));
				return this._CalcMD08;
			}
			set
			{
				this._CalcMD08 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD09
		{
			get
			{
				this._CalcMD09 = DataSetDef.SetList<int>(this._CalcMD09, 2);
				return this._CalcMD09;
			}
			set
			{
				this._CalcMD09 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD10
		{
			get
			{
				this._CalcMD10 = DataSetDef.SetList<int>(this._CalcMD10, 2);
				return this._CalcMD10;
			}
			set
			{
				this._CalcMD10 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD11
		{
			get
			{
				this._CalcMD11 = DataSetDef.SetList<int>(this._CalcMD11, 2);
				this._CalcMD11[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MD11, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MD11, this._CalcMD11[0]));
				return this._CalcMD11;
			}
			set
			{
				this._CalcMD11 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD12
		{
			get
			{
				this._CalcMD12 = DataSetDef.SetList<int>(this._CalcMD12, 2);
				this._CalcMD12[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_MD12, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_MD12, this._CalcMD12[0]));
				return this._CalcMD12;
			}
			set
			{
				this._CalcMD12 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD13
		{
			get
			{
				this._CalcMD13 = DataSetDef.SetList<int>(this._CalcMD13, 2);
				return this._CalcMD13;
			}
			set
			{
				this._CalcMD13 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD14
		{
			get
			{
				this._CalcMD14 = DataSetDef.SetList<int>(this._CalcMD14, 2);
				return this._CalcMD14;
			}
			set
			{
				this._CalcMD14 = value;
			}
		}

		[IgnoreDataMember]
		public List<int> CalcMD15
		{
			get
			{
				this._CalcMD15 = DataSetDef.SetList<int>(this._CalcMD15, 2);
				return this._CalcMD15;
			}
			set
			{
				this._CalcMD15 = value;
			}
		}

		/// <summary>
		/// This is a plain flag with no side effect on get or set. Like the lists, it is kept out
		/// of DataContract serialization.
		/// </summary>
		[IgnoreDataMember]
		public bool turnEndSkillCheck
		{
			get
			{
				return this._turnEndSkillCheck;
			}
			set
			{
				this._turnEndSkillCheck = value;
			}
		}

		/// <summary>
		/// Fills statusId with the three skill ids that ClearSelect leaves untouched.
		/// </summary>
		public BattleSkillWork()
		{
			this.statusId = new List<string>
			{
				"B1205",
				"E0203",
				"E0204"
			};
		}

		/// <summary>
		/// Builds the same statusId list as the default constructor, then copies the fields of dat
		/// through CopyFields. dat must not be null, because reflection reads instance fields from
		/// it.
		/// </summary>
		public BattleSkillWork(BattleSkillWork dat)
		{
			this.statusId = new List<string>
			{
				"B1205",
				"E0203",
				"E0204"
			};
			this.CopyFields(dat);
		}

		/// <summary>
		/// Walks the public and non-public instance fields that reflection reports for
		/// BattleSkillWork and copies each value from dat into this instance. That set includes
		/// this class's own private fields, but not private fields declared in DataSetBase. Because
		/// raw fields are read, no property getter runs during the copy, so neither SetList nor any
		/// clamping takes place.
		/// </summary>
		private void CopyFields(BattleSkillWork dat)
		{
			foreach (FieldInfo field in typeof(BattleSkillWork).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				// 命令は呼び出し側が作り直す
				if (field.Name == "com") continue;
				// GetValue boxes value-type fields, so ints and bools arrive as independent
				// copies. Only reference-type fields need the special handling below to avoid
				// sharing.
				object value = field.GetValue(dat);
				// An int list is rebuilt from its items, so later edits to either instance's list
				// do not reach the other. An AbilityBaseLP gets a fresh instance filled by Set,
				// and an AbilityData goes through its copy constructor. A null field matches none
				// of these patterns and is copied as null. Any other reference-type field keeps
				// the same reference and stays shared with dat.
				if (value is List<int> list) value = new List<int>(list);
				else if (value is AbilityBaseLP lp) { AbilityBaseLP copy = new AbilityBaseLP(); copy.Set(lp); value = copy; }
				else if (value is AbilityData ad) value = new AbilityData(ad);
				// This overwrites any value the field already had in this instance, including
				// anything assigned earlier in the constructor.
				field.SetValue(this, value);
			}
		}

		/// <summary>
		/// Resets the base and AC coefficients, attributes, buffs, debuffs, the A and D groups and
		/// the party coefficients, in that order. Party buffs and debuffs (ClearStatusPartyActive),
		/// statusRate and the other groups that ClearWorkAll handles are left as they are and need
		/// separate calls.
		/// </summary>
		public void Init()
		{
			this.ClearStatus();
			this.ClearStatusActive();
			this.ClearStatusParty();
		}

		public void InitCalcWork()
		{
		}

		/// <summary>
		/// Resets the A and S series plus the pre-battle and both post-battle groups. ClearSC and
		/// ClearSE already clear the five fields that ClearBattleTurnEnd resets, so this covers a
		/// turn-end reset as well. ClearBattlePostAnther is not called from here.
		/// </summary>
		public void ClearWorkAll()
		{
			this.ClearASeries();
			this.ClearSSeries();
			this.ClearBattlePre();
			this.ClearBattlePost1();
			this.ClearBattlePost2();
		}

		public void BattleDamagesInit()
		{
			// The inner assignment sets Absorption to 0, and the value of that expression, 0, is
			// then assigned to BattleDamages, so both end at zero.
			this.BattleDamages = (this.Absorption = 0);
		}

		/// <summary>
		/// Groups the resets that Init runs first: the base coefficients, the two AC coefficient
		/// objects and both attribute lists.
		/// </summary>
		public void ClearStatus()
		{
			this.ClearStatusCoeff();
			this.ClearStatusCoeffAC();
			this.ClearAttribute();
		}

		/// <summary>
		/// ClearA and ClearD also run inside ClearASeries, so calling both Init and ClearWorkAll
		/// clears those two groups twice.
		/// </summary>
		public void ClearStatusActive()
		{
			this.ClearStatusBuff();
			this.ClearStatusDebuff();
			this.ClearA();
			this.ClearD();
		}

		public void ClearStatusParty()
		{
			this.ClearStatusCoeffParty();
		}

		/// <summary>
		/// Init does not call this, so party buffs and debuffs keep their values through Init until
		/// this runs.
		/// </summary>
		public void ClearStatusPartyActive()
		{
			this.ClearStatusBuffParty();
			this.ClearStatusDebuffParty();
		}

		public void ClearStatusCoeffAC()
		{
			this.statusCoeffAC.Init();
			this.statusCoeffAC2.Init();
		}

		public void ClearAttribute()
		{
			// Each attribute field is replaced by the result of SetInitialize, using the
			// UNITDATASET_ATTRIBUTE size argument and a fill value of 0. The backing fields are
			// written directly, so no property logic runs.
			this._attribute1 = DataSetDef.SetInitialize<int>(DataSetDef.UNITDATASET_ATTRIBUTE, 0);
			this._attribute2 = DataSetDef.SetInitialize<int>(DataSetDef.UNITDATASET_ATTRIBUTE, 0);
		}

		public void ClearStatusBuff()
		{
			this.statusBuff.Init();
		}

		public void ClearStatusDebuff()
		{
			this.statusDebuff.Init();
		}

		public void ClearStatusCoeffParty()
		{
			this.statusCoeffParty.Init();
		}

		public void ClearStatusBuffParty()
		{
			this.statusBuffParty.Init();
		}

		public void ClearStatusDebuffParty()
		{
			this.statusDebuffParty.Init();
		}

		/// <summary>
		/// Only this method resets statusRate; Init, ClearStatus and ClearStatusActive never call
		/// it.
		/// </summary>
		public void ClearStatusRate()
		{
			this.statusRate.Init();
		}

		/// <summary>
		/// ClearA and ClearD are shared with ClearStatusActive; the other four groups are reset
		/// only through this series or by direct calls.
		/// </summary>
		public void ClearASeries()
		{
			this.ClearA();
			this.ClearB();
			this.ClearC();
			this.ClearD();
			this.ClearE();
			this.ClearF();
		}

		/// <summary>
		/// ClearDE belongs to this series despite its prefix, so ClearWorkAll resets the DE fields
		/// through here and not through ClearASeries.
		/// </summary>
		public void ClearSSeries()
		{
			this.ClearSA();
			this.ClearSB();
			this.ClearSC();
			this.ClearSE();
			this.ClearDE();
			this.ClearSF();
		}

		public void ClearBattleInit()
		{
		}

		/// <summary>
		/// Resets only SC003, SC004, SC021, SE001 and SE003. These are a subset of what ClearSC and
		/// ClearSE clear, and every other S-series field keeps its value.
		/// </summary>
		public void ClearBattleTurnEnd()
		{
			// Each field is replaced rather than edited in place, because the old list is never
			// passed to SetInitialize. A list reference obtained earlier therefore keeps its old
			// values and is no longer the stored one.
			this._CalcSC003 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC004 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC021 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE001 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE003 = DataSetDef.SetInitialize<int>(2, 0);
		}

		public void ClearBattlePre()
		{
			// Besides the two lists, the B0106 and B1206 flags and the B1206 value are plain
			// fields reset in the same step.
			this._preDamage = DataSetDef.SetInitialize<int>(2, 0);
			this._preRecovery = DataSetDef.SetInitialize<int>(2, 0);
			this._flgB0106 = false;
			this._flgB1206 = false;
			this._valB1206 = 0;
		}

		public void ClearBattlePost1()
		{
			// ClearWorkAll calls this together with ClearBattlePost2, but each can also be called
			// on its own to reset just one post stage.
			this._postDamage1 = DataSetDef.SetInitialize<int>(2, 0);
			this._postRecovery1 = DataSetDef.SetInitialize<int>(2, 0);
		}

		public void ClearBattlePost2()
		{
			this._postDamage2 = DataSetDef.SetInitialize<int>(2, 0);
			this._postRecovery2 = DataSetDef.SetInitialize<int>(2, 0);
		}

		/// <summary>
		/// ClearWorkAll does not call this directly, so these five lists are reset only when this
		/// method is invoked.
		/// </summary>
		public void ClearBattlePostAnther()
		{
			this._CalcB0701 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcB0702 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcC0101 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcC0102 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcC0103 = DataSetDef.SetInitialize<int>(2, 0);
		}

		/// <summary>
		/// Every SA list is replaced with a size argument of 2 and a fill value of 0. The numbering
		/// has gaps, so a new SA field must get its own line here or it will survive every reset.
		/// The same holds for ClearSB, ClearSC, ClearSE, ClearDE and ClearSF.
		/// </summary>
		public void ClearSA()
		{
			this._CalcSA001 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA002 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA003 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA004 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA005 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA006 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA007 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA008 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA009 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA010 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA011 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA012 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA013 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA014 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA015 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA016 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA017 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA018 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA019 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA102 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA105 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA106 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA107 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA108 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA109 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA112 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA117 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA118 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA119 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA120 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA121 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA123 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA124 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA125 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSA130 = DataSetDef.SetInitialize<int>(2, 0);
		}

		public void ClearSB()
		{
			this._CalcSB001 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSB002 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSB003 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSB004 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSB005 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSB006 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSB103 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSB104 = DataSetDef.SetInitialize<int>(2, 0);
		}

		public void ClearSC()
		{
			this._CalcSC001 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC002 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC003 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC004 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC005 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC006 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC007 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC008 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC009 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC010 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC011 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC012 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC013 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC014 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC015 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC016 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC017 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC018 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC019 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC020 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC021 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC022 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC023 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC024 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC025 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC026 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC027 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC028 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC029 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC030 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC031 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC032 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC033 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC034 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC035 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC036 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC037 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC038 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC039 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC040 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC041 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC042 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC043 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC044 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC045 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC046 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC047 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC048 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC049 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC050 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC051 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC052 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC053 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC054 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC055 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC056 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC057 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC058 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC059 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC060 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC061 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC105 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC106 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC111 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC117 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC119 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC120 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC121 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC122 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC123 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC124 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC125 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC126 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC127 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC128 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC129 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC157 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC158 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC159 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC160 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSC161 = DataSetDef.SetInitialize<int>(2, 0);
		}

		public void ClearSE()
		{
			this._CalcSE001 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE002 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE003 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE004 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE005 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE006 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE007 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE008 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE009 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE010 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE011 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE012 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE013 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE014 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE015 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE016 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE017 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE018 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE019 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE020 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE021 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE022 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE023 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE024 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE025 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE026 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE027 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE028 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE029 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE030 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE031 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE032 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE033 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcSE034 = DataSetDef.SetInitialize<int>(2, 0);
		}

		public void ClearDE()
		{
			this._CalcDE014 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE017 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE018 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE019 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE020 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE021 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE023 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE029 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE030 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE031 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE032 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE033 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE034 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE035 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE036 = DataSetDef.SetInitialize<int>(2, 0);
			this._CalcDE037 = DataSetDef.SetInitialize<int>(2, 0);
		}

		public void ClearSF()
		{
			this._CalcSF001 = DataSetDef.SetInitialize<int>(2, 0);
		}

		/// <summary>
		/// Resets one Calc property chosen by skill id. It looks up the public property named
		/// "Calc" followed by the id and assigns a new two-element list of zeros through that
		/// property's setter. For example, "MC03" sets CalcMC03 to [0, 0]. The lookup is
		/// case-sensitive. If no such property exists, GetProperty returns null and the next call
		/// throws NullReferenceException; a property of another type makes SetValue throw instead.
		/// </summary>
		public void ClearSelect(string skillId)
		{
			// Contains compares strings by value, so an id is skipped only if it matches one of
			// the three statusId entries exactly. A null skillId is not in the list, so it goes on
			// to the lookup with the bare name "Calc".
			if (!this.statusId.Contains(skillId))
			{
				string name = "Calc";
				PropertyInfo property = typeof(BattleSkillWork).GetProperty(name + skillId);
				List<int> value = new List<int>
				{
					0,
					0
				};
				List<int> current = (List<int>)property.GetValue(this, null);
				// Assigning through the setter stores the new list unclamped, and clamped
				// properties apply their bounds on the next read. The list is new, so references
				// to the old list taken earlier are not zeroed.
				property.SetValue(this, value, null);
			}
		}
	}
}
