/*
 * Handles skill-specific steps of battle calculation: redirecting targets, refreshing party
 * status, counterattack, interception and reflection damage, pruning or clamping skills, adjusting
 * durations and recasts, and post-battle and turn-end clean-up. Most methods read or change the
 * per-unit command held in work.com, the skill lists under units[0].skills, and the shared
 * runActiveSkill, _user and _funcDS. ProcCounter swaps the defending and attacking roles and
 * builds a temporary command for the counter-attacker, then puts both units' saved commands back
 * before returning. The post-battle checks clear state first, then gather post skills from the
 * party and from each living member.
 */
using System.Collections.Generic;
using System.Linq;
using SkillConfig;
using DataSet;

namespace FunctionDataSets {
	public partial class BattleCalcFunction : FunctionDataSetBase {
		/// <summary>
		/// Acts only when CheckB1204 reports a positive value for the attacking party and the
		/// incoming target list is non-empty, and skips effects with powered 1 and scope 4. The
		/// method then replaces the targets with members of the attacker's own party and rebuilds
		/// defData for this effect slot.
		/// </summary>
		private void B1204DefAdd(PartyData pd, DivisionData atk, List<DivisionData> deflst, int effectProcIndex, SkillData eff) {
			if (_funcDS.skillsControlF.CheckB1204(atk.work.com.pdatk, atk) > 0 && deflst != null && deflst.Count > 0) {
				if (eff.powered != 1 || eff.scope != 4) {
					string itr = eff.id;
					// The caller's list is cleared and refilled in place, so the caller sees the
					// new targets after the call.
					deflst.Clear();

					if (itr.Contains("D")) {
						for (int i = 0; i < DataSetDef.PARTYDATA_BATTLEMEMBER; i++) {
							// For ids containing "D", D0202 collects only dead members and every
							// other D id collects only living ones.
							if (atk.work.com.pdatk.division[i] != null && (itr == "D0202" ? atk.work.com.pdatk.division[i].DEATH : !(atk.work.com.pdatk.division[i].DEATH))) {
								deflst.Add(atk.work.com.pdatk.division[i]);
							}
						}
					} else {
						for (int i = 0; i < DataSetDef.PARTYDATA_BATTLEMEMBER; i++) {
							if (atk.work.com.pdatk.division[i] != null && (atk.work.com.pdatk.division[i].DEATH == false)) {
								deflst.Add(atk.work.com.pdatk.division[i]);
							}
						}
					}

					// When no member qualifies, defData becomes null rather than an empty list,
					// and the loop below does not run.
					atk.work.com.defDataList[effectProcIndex].defData = deflst.Count > 0 ? DataSetDef.SetInitialize<BattleSkillWork.BTLDefData>(deflst.Count) : null;
					for (int i = 0; i < deflst.Count; i++) {
						atk.work.com.defDataList[effectProcIndex].defData[i].def = deflst[i];
						// friendlyAttack is true when the target shares the attacker's dominion.
						atk.work.com.defDataList[effectProcIndex].defData[i].friendlyAttack = atk.dominion == deflst[i].dominion ? true : false;
					}
				}
			}
		}

		/// <summary>
		/// アクティブスキルのステータスを再計算
		/// </summary>
		/// <param name="ini"></param>
		private void CheckRefreshStatus(BTLInitiative ini) {
			if (ini.atk.units[0].work.com.pdatk != null) {
				List<string> chkId = new List<string> { "B0801", "B0802", "B0803", "B0804", "B0805", "B0806", "B0807", "B0808", "C0201", "C0202", "C0203", "C0204", "C0205", "C0206", "C0207", "C0208", };
				// Both the attacking and the defending party are recalculated only when some
				// running active skill carries one of the 16 listed effect ids.
				if (runActiveSkill.Find(a => (a.asd.datas.effect.Find(b => chkId.Contains(b.id)) != null)) != null) {
					List<PartyData> list = new List<PartyData>();
					list.Add(ini.atk.units[0].work.com.pdatk);
					list.Add(ini.atk.units[0].work.com.pddef);
					_funcDS.calcStatusF.CalcPartyStatus(list, true, false, false, true);
				}
			}
		}

		/// <summary>
		/// 獄葬詠唱成功率計算
		/// </summary>
		/// <param name="atk"></param>
		/// <param name="def"></param>
		private bool CheckSE011012(DivisionData atk, DivisionData def, int pow) {
			// GetValueSkillAD010 fills four slots for the defender; the success rate is their sum
			// minus pow. For example, slots summing to 300 with pow 100 give rate 200, which
			// succeeds when the Rand1000 draw is below 200. A rate of zero or less never succeeds.
			List<int> effPower = DataSetDef.SetInitialize<int>(4, 0);
			GetValueSkillAD010(null, def, effPower);
			int rate = effPower.Sum() - pow;
			if (rate > 0 && DataSetDef.Rand1000() < rate) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// SkillBaseSet
		/// </summary>
		/// <param name="sb"></param>
		private void SetSkillBaseCount(SkillConfig.SkillBase sb, int accuracy) {
			sb.SetCountProc();
		}

		/// <summary>
		/// スキルカウント加算
		/// </summary>
		/// <param name="atk"></param>
		private void AddSkillCount(DivisionData atk) {
			// Despite the method name, this does not add to the count: it caps the count of each
			// active skill with a listed id at SkillBase.MAXCOUNT. SC016 and SC029 are not in the
			// list, so those skills are not capped here.
			string[] ids = new string[] { "SC001", "SC002", "SC003", "SC004", "SC005", "SC006", "SC007", "SC008", "SC009", "SC010", "SC011", "SC012", "SC013", "SC014", "SC015", "SC017", "SC018", "SC019", "SC020", "SC021", "SC022", "SC023", "SC024", "SC025", "SC026", "SC027", "SC028", "SC030", "SC031", "SC032", "SC033", "SC034", "SC035", "SC036", "SC037", "SC038", "SC039", "SC040", "SC041", "SC042", "SC043", "SC044", "SC045", "SC046", "SC047", "SC048", "SC049", "SC050", "SC051", "SC052", "SC053", "SC054", "SC055", "SC056", "SC057", "SC058", "SC059", "SC060", "SC061", };
			List<SkillBase> list = atk.units[0].skills.skills.GetSkillIdActive(ids);
			for (int i = 0; i < list.Count; i++) {
				list[i].count = list[i].count > SkillBase.MAXCOUNT ? SkillBase.MAXCOUNT : list[i].count;
			}
		}

		/// <summary>
		/// ロビーチャンプもどき
		/// </summary>
		/// <param name="atk"></param>
		/// <param name="effectIndex"></param>
		/// <param name="defDataIndex"></param>
		/// <param name="power"></param>
		private void ProcSkillSC022(DivisionData atk, bool flgPlayer, int effectIndex, int defDataIndex, int power, List<int> recastLst) {
			// The slot is offset*2, giving 0 for the player and 10 otherwise. For example, a
			// non-player with power 3 adds 3 to recastLst[10], so that list needs at least 11
			// entries.
			int offset = flgPlayer ? 0 : 5;
			recastLst[(offset) * 2] += power;
		}

		/// <summary>
		/// 中級個人加護の加護ターンカウント減算方法変更
		/// </summary>
		/// <param name="sb"></param>
		/// <param name="sc"></param>
		/// <param name="work"></param>
		private void ProcSkillB0301B0302(SkillBase sb, SkillsControl sc, BattleSkillWork work) {
			// B0302 takes precedence. If B0302 is being processed, or B0301 arrives while B0302 is
			// already held, B0301 is deleted and CalcB0301 is set through SetList2Val in 代入 mode
			// with value 0.
			if (sb.id == "B0302" || (sb.id == "B0301" && _funcDS.skillsControlF.CheckSkillId(sc, true, true, new string[] { "B0302" }).Count > 0)) {
				sc.Del("B0301");
				DataSetDef.SetList2Val(work.CalcB0301, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			}
		}

		/// <summary>
		/// レギオンorスキル処理重複の後勝ち
		/// </summary>
		/// <param name="sb"></param>
		/// <param name="sc"></param>
		/// <param name="work"></param>
		private void ProcSkillB0601B0602(SkillBase sb, SkillsControl sc, BattleSkillWork work) {
			List<string> lst = DataSetDef.ListCopy(DataSetDef.STR_SKILLLEGION);
			// When the new skill is in the STR_SKILLLEGION set, every other id from that set is
			// deleted from sc, so only the latest legion skill remains.
			if (lst.Contains(sb.id)) {
				lst.Remove(sb.id);
				sc.Del(lst.ToArray());
			}
		}

		public int ProcAddDamage(PartyData pdatk, DivisionData atk, int dam) {
			List<int> valB0207 = DataSetDef.SetInitialize<int>(4, 0);
			GetValueAddPowerB0207(pdatk, atk, valB0207);
			CDebug.Logx(CDEnum.DATASET, "dam = " + dam + "    valB0207[0] = " + valB0207[0] + "    valB0207[1] = " + valB0207[1] + "    valB0207[2] = " + valB0207[2] + "    valB0207[3] = " + valB0207[3]);
			// The four B0207 values form a per-mille rate v0+v1-v2+v3. For example, dam 2000 with
			// values 300, 100, 50 and 0 gives rate 350, so ret is 2000*350/1000 = 700. Integer
			// division truncates any remainder.
			int ret = (dam * (valB0207[0] + valB0207[1] - valB0207[2] + valB0207[3])) / 1000;
			CDebug.Logx(CDEnum.DATASET, "B0207（追撃）    rate = " + (valB0207[0] + valB0207[1] - valB0207[2] + valB0207[3]) + "    →  dam = " + ret);
			return ret;
		}

		/// <summary>
		/// 攻撃側か防御側が反撃以下のダメージを受けたとき起きるダメージ量
		/// </summary>
		/// <returns>飛んできたダメージ</returns>
		public int ProcCounter(PartyData sourcePdatk, PartyData sourcePddef, DivisionData sourceAtk, DivisionData sourceDef, out bool flgB0403, ActiveSkillData asd = null, int dam = 0) {
			// The roles are reversed: the unit that was hit becomes atk and the original attacker
			// becomes def. A result of -1 means no counter took place.
			int ret = -1;
			DivisionData atk = sourceDef;
			DivisionData def = sourceAtk;
			PartyData pdatk = sourcePddef;
			PartyData pddef = sourcePdatk;
			BattleSkillWork.BTLCommand bOrg, aOrg;
			bool wb = false;
			int counterKind = -1;     //-1:なし 0:物理反撃 1:魔法反射
			int pow = 0;

			flgB0403 = false;
			pow = _funcDS.skillsControlF.GetB0403(pdatk, atk);
			// Interception (B0403) is rolled first. Success sets both flgB0403 and wb, and the
			// counter and reflection checks below are skipped.
			int rnd = DataSetDef.Rand1000();
			CDebug.Logx(CDEnum.DATASET, "【迎撃】攻撃 = " + def.units[0].unitDatas.name + "    迎撃 = " + atk.units[0].unitDatas.name);
			CDebug.Logx(CDEnum.DATASET, "【迎撃】pow = " + pow + "    rnd = " + rnd);
			if (rnd < pow) {
				flgB0403 = true;
				wb = true;
				CDebug.Logx(CDEnum.DATASET, "【迎撃】成功    flgB0403 = " + flgB0403);
			}

			pow = 0;
			// With no skill or a category-0 skill, B0401 physical counter is rolled against a
			// fresh draw. Any other skill checks B0402 reflection, which fires whenever its power
			// is positive and needs no roll.
			if ((!flgB0403) && (asd == null || asd.datas.category == 0)) {
				pow = _funcDS.skillsControlF.GetB0401(pdatk, atk);
				rnd = DataSetDef.Rand1000();
				wb = rnd < pow;
				counterKind = 0;
				CDebug.Logx(CDEnum.DATASET, "【反撃】物理攻撃    攻撃 = " + def.units[0].unitDatas.name + "    反撃 = " + atk.units[0].unitDatas.name);
				CDebug.Logx(CDEnum.DATASET, "【反撃】pow = " + pow + "    rnd = " + rnd + "    flg（反撃フラグ） = " + wb);
			} else if ((!flgB0403) && asd != null) {
				pow = _funcDS.skillsControlF.GetB0402(pdatk, atk);
				counterKind = 1;
				wb = pow > 0;
				CDebug.Logx(CDEnum.DATASET, "【反射】魔法攻撃    攻撃 = " + def.units[0].unitDatas.name + "    反射 = " + atk.units[0].unitDatas.name);
				CDebug.Logx(CDEnum.DATASET, "【反射】pow = " + pow + "    flg（反射フラグ） = " + wb);
			}

			if (wb) {
				if (flgB0403 || counterKind == 0) {
					// The counter replaces the counter-attacker's command with a new BTLCommand.
					// Both units' original commands are saved here and restored after the damage
					// step, whether or not A0000 was found.
					bOrg = atk.units[0].work.com;   //反撃用で反撃時の内容にポインタを変えるため一回戻し用の変数にポインタを入れる
					aOrg = def.units[0].work.com;
					CDebug.Logx(CDEnum.DATASET, "反撃・反射あり    atk = " + atk.unique);
					ActiveSkillData asd2 = null;
					SkillData sd2 = null;
					// A dominion-0 unit takes the active skill whose index is in pallet slot 30.
					// Other units look up their enemy active skill id for their legion. The
					// counter then uses that skill's A0000 effect.
					if (atk.dominion == 0) {
						asd2 = _user.activeSkill.skills.Find(a => a.index == atk.pallet[30]);
						sd2 = asd2.datas.effect.Find(a => a.id == "A0000");
					} else {
						string asdid = atk.units[0].unitDatas.GetActiveSkillIdEnemy(atk.legion, 0);
						asd2 = _user.activeSkill.skills.Find(a => a.datas.id == asdid);
						sd2 = asd2.datas.effect.Find(a => a.id == "A0000");
					}

					if (sd2 != null) {
						List<int> pow2 = sd2.GetPower(asd2.level);
						CDebug.Logx(CDEnum.DATASET, "A0000あり　　asd2.level = " + asd2.level + "    pow2[0] = " + pow2[0]);

						// The temporary command targets the original attacker as the only defender
						// in slot 0, with attackType 1.
						atk.units[0].work.com = new BattleSkillWork.BTLCommand(atk, null, def, asd2, 1);
						atk.units[0].work.com.SetDefData(0, new List<DivisionData>() { def });
						atk.units[0].work.com.attackType = 1;
						SkillConfig.SkillBase ds1 = FunctionDataSet.Instance.skillsControlF.CheckB0105(pddef, def, 0);
						bool wwb = false;

						SkillBase sb = null;
						// Invincibility is checked with CheckMuteki1 for category-0 skills and
						// CheckMuteki2 otherwise, and sb receives the skill that grants it.
						bool WWwb = atk.units[0].work.com.asd.datas.category == 0 ? _funcDS.skillsControlF.CheckMuteki1(pddef, def, out sb) : _funcDS.skillsControlF.CheckMuteki2(pddef, def, out sb);
						atk.work.com.defDataList[0].defData[0].hit = true;

						// Damage is computed when no invincibility applies. If invincibility
						// applies, the B0105 skill ds1 is consumed first. Only when ds1's use
						// count drops to 0 or below is the invincibility skill consumed as well.
						// Damage then goes through only if that skill's use count is also used up.
						// Without ds1, or with a null sb, no damage is dealt.
						if (!WWwb) {
							wwb = true;
						} else if (sb != null) {
							if (ds1 != null) {
								ds1.SetCountUseCountIndex(def);
								if (ds1.useCount <= 0) {
									wwb = true;
								}
							}

							if (wwb) {
								sb.SetCountUseCountIndex(def);
								if (sb.useCount > 0) {
									wwb = false;
								}
							}
						}


						if (wwb) {
							CDebug.Logx(CDEnum.DATASET, "******　【反撃】物理攻撃    ダメージ計算　******");
							// The critical, block and resistance checks and the attack and defence
							// calculations run in this order to prepare the command before
							// CalcDamage.
							FunctionDataSet.Instance.battleCalcF.CheckCR(atk.work.com, 0, 0);          //致命傷率ダメージ
							FunctionDataSet.Instance.battleCalcF.CheckBlock(atk.work.com, 0, 0);    //ブロックチェック
							FunctionDataSet.Instance.battleCalcF.CheckRegistry(atk.work.com, 0, 0); //抵抗チェック
							FunctionDataSet.Instance.battleCalcF.CalcDamageAtk(atk.work.com, 0, 0);
							FunctionDataSet.Instance.battleCalcF.CalcDamageDef(atk.work.com, 0, 0);

							// Damage is only calculated when A0000's first power value is
							// positive; ret takes the first element of the CalcDamage result.
							if (pow2[0] > 0) {
								ret = FunctionDataSet.Instance.battleCalcF.CalcDamage(atk.work.com, 0, 0, true, pow2[0])[0];
								CDebug.Logx(CDEnum.DATASET, "******　【反撃・迎撃】物理攻撃    CalcDamage実行　　******　　ret = " + ret);
							}
						}
					} else {
						CDebug.Logx(CDEnum.DATASET, "A0000見つからない");
					}
					atk.units[0].work.com = bOrg;     //バックアップから非反撃時のポインタを戻す(安全のため)
					def.units[0].work.com = aOrg;     //バックアップから非反撃時のポインタを戻す(安全のため)
				} else {
					CDebug.Logx(CDEnum.DATASET, "******　【反射】魔法攻撃    ダメージは反射威力分、現在のダメージを減算　******");
					// Reflection returns the incoming damage reduced by pow per mille. For
					// example, dam 1000 with pow 300 gives 1000 - 300 = 700.
					ret = dam - ((dam * (pow)) / 1000);
				}
			}

			CDebug.Logx(CDEnum.DATASET, ret > 0 ? "反撃あり　ダメージ = " + ret : "反撃なし");
			return ret;
		}

		public void AddExecIdAll(BattleSkillWork.BTLDefDataList defDataList, string effid) {
			// Appends effid to the execId list of every target in this defData list.
			for (int i = 0; i < defDataList.defData.Count; i++) {
				AddExecId(defDataList.defData[i], effid);
			}
		}

		public void AddExecId(BattleSkillWork.BTLDefData defData, string addId) {
			defData.execId.Add(addId);
		}

		public void DelSkillB0205(SkillDataControl skills) {
			skills.skills.Del("B0205");
		}

		public void DelSkillSC(SkillDataControl skills, int cnt, params string[] undelId) {
			DelSkillProc(skills, cnt, "SC", undelId);
		}

		public void DelSkillSE(SkillDataControl skills, int cnt, params string[] undelId) {
			DelSkillProc(skills, cnt, "SE", undelId);
		}

		public void DelSkillC(DivisionData dd, int cnt, params string[] undelId) {
			// The player's party is used for player divisions, and otherwise the enemy party at
			// partyIndex. When CheckC0705 is true, no C skill is removed.
			PartyData pd = dd.PLAYER ? _user.partys.player : _user.partys.enemy[dd.partyIndex];
			if (!_funcDS.skillsControlF.CheckC0705(pd, dd)) {
				DelSkillProc(dd.units[0].skills, cnt, "C", undelId);
			}
		}

		/// <summary>
		/// Collects the indices of skills whose id starts with st (ordinal comparison) and is not
		/// listed in undelId. A negative cnt means no limit. A cnt of 0 still stops after the first
		/// match, because ++c &gt;= 0 holds at once.
		/// </summary>
		private void DelSkillProc(SkillDataControl skills, int cnt, string st, params string[] undelId) {
			int c = 0;
			List<int> lst = new List<int>();
			for (int i = 0; i < skills.skills.skill.Count; i++) {
				if (skills.skills.skill[i].id.StartsWith(st, System.StringComparison.Ordinal) && !(undelId != null && undelId.Contains(skills.skills.skill[i].id))) {
					lst.Add(i);
					if (cnt > -1 && ++c >= cnt) {
						break;
					}
				}
			}

			// Deleting from the highest index down keeps the lower collected indices valid. For
			// example, matches at 1, 4 and 6 with cnt 2 give [1,4], so index 4 is deleted and then
			// index 1.
			for (int i = lst.Count - 1; i >= 0; i--) {
				skills.Del(lst[i]);
			}
		}

		public void SubRecastAll(DivisionData dd, int sub, int limit = 0) {
			List<int> pallet = new List<int>();

			for (int j = 0; j < DataSetDef.DIVISIONDATASET_UNITS; j++) {
				if (dd.units[j] != null && dd.units[j].index != DataSetDef.NONINDEX) {
					for (int i = 0; i < DataSetDef.UNITDATASET_ACTIVE; i++) {
					}
				}
			}
		}
		public void AddRecastAll(DivisionData dd, int sub, int limit = 0) {
			List<int> pallet = new List<int>();

			for (int j = 0; j < DataSetDef.DIVISIONDATASET_UNITS; j++) {
				if (dd.units[j] != null && dd.units[j].index != DataSetDef.NONINDEX) {
					for (int i = 0; i < DataSetDef.UNITDATASET_ACTIVE; i++) {
					}
				}
			}
		}

		public List<int> DecSE010(PartyData pd) {
			List<int> list = new List<int>();
			List<DivisionData> blist = GetBattleMember(pd, true);
			// Each battle member's SE010 skills all lose one count. For the first SE010 entry at
			// or below zero, the member's index within that SE010 list and its current hp are
			// appended, hp is set to 0 and DeathUnitProc runs. At most one pair is added per
			// member.
			for (int i = 0; i < blist.Count; i++) {
				List<SkillBase> sb = blist[i].units[0].skills.skills.GetSkill("SE010");
				if (sb != null) {
					for (int k = 0; k < sb.Count; k++) {
						SkillBase temp = sb[k];
						temp.count--;
					}

					for (int j = 0; j < sb.Count; j++) {
						if (sb[j].count <= 0) {
							list.Add(j);
							list.Add(blist[i].hp.now);
							blist[i].hp.now = 0;
							DeathUnitProc(blist[i], null);
							break;
						}
					}
				}
			}

			// The result is a flat list of [index, hp] pairs in member order; members with no
			// expired SE010 entry add nothing.
			return list;
		}

		/// <summary>
		/// 行動不能スキルのカウント加算
		/// </summary>
		/// <param name="dd"></param>
		/// <param name="rateval"></param>
		public void AddA0901(DivisionData dd, int rateval) {
			CDebug.Logx(CDEnum.DATASET, "AddA0901()    dd = " + dd.unique + "    rateval = " + rateval);
			//行動不能スキルのカウント加算
			for (int i = 0; i < dd.units[0].skills.skills.skill.Count; i++) {
				// For each skill whose id starts with 'C', value is set to count plus
				// count*rateval/1000 before SetCountProc runs. For example, count 4 with rateval
				// 500 gives value 6.
				if (dd.units[0].skills.skills.skill[i].id[0] == 'C') {
					CDebug.Logx(CDEnum.DATASET, "対象スキル = " + dd.units[0].skills.skills.skill[i].id + "    残り継続ターン = " + dd.units[0].skills.skills.skill[i].count);
					dd.units[0].skills.skills.skill[i].value = dd.units[0].skills.skills.skill[i].count + ((dd.units[0].skills.skills.skill[i].count * rateval) / 1000);
					dd.units[0].skills.skills.skill[i].SetCountProc();
					CDebug.Logx(CDEnum.DATASET, "計算後残り継続ターン = " + dd.units[0].skills.skills.skill[i].count);
				}
			}
		}

		/// <summary>
		/// 行動スキルのrecastスキル値加算
		/// </summary>
		/// <param name="dd"></param>
		/// <param name="val"></param>
		public void AddD0401(DivisionData dd, int val) {
			CDebug.Logx(CDEnum.DATASET, "AddD0401()    dd = " + dd.unique + "    val = " + val);
			List<ActiveSkillData> asdlist;

			// A dominion-0 unit gets its skills through GetActiveSkillData. Other units take
			// skills from activeSkill.skills at each pallet index, skipping NONINDEX slots.
			if (dd.dominion == 0) {
				asdlist = _user.activeSkill.GetActiveSkillData(dd.units[0]);
			} else {
				asdlist = new List<ActiveSkillData>();
				for (int i = 0; i < dd.pallet.Count; i++) {
					if (dd.pallet[i] != DataSetDef.NONINDEX) {
						asdlist.Add(_user.activeSkill.skills[dd.pallet[i]]);
					}
				}
			}

			//行動スキルのリキャストを減らす
			for (int i = 0; i < asdlist.Count; i++) {
				if (asdlist[i].recast > 0) {
					CDebug.Logx(CDEnum.DATASET, "対象スキルID = " + asdlist[i].datas.id + "    残りrecast = " + asdlist[i].recast);
					// Recast is reduced by val and floored at zero. For example, recast 3 with val
					// 5 becomes 0, and recast 5 with val 2 becomes 3.
					asdlist[i].recast = asdlist[i].recast > val ? asdlist[i].recast - val : 0;
					CDebug.Logx(CDEnum.DATASET, "計算後残りrecast = " + asdlist[i].recast);
				}
			}
		}

		/// <summary>
		/// 支援スキル効果値加算
		/// </summary>
		/// <param name="dd"></param>
		/// <param name="val"></param>
		public void AddD0402(DivisionData dd, int val) {
			CDebug.Logx(CDEnum.DATASET, "AddD0402()    dd = " + dd.unique + "    val = " + val);
			//支援スキルのカウント加算
			for (int i = 0; i < dd.units[0].skills.skills.skill.Count; i++) {
				// Same calculation as AddA0901, but applied to skills whose id starts with 'B' and
				// scaled by val.
				if (dd.units[0].skills.skills.skill[i].id[0] == 'B') {
					CDebug.Logx(CDEnum.DATASET, "対象支援スキル = " + dd.units[0].skills.skills.skill[i].id + "    残り継続ターン = " + dd.units[0].skills.skills.skill[i].count);
					dd.units[0].skills.skills.skill[i].value = dd.units[0].skills.skills.skill[i].count + ((dd.units[0].skills.skills.skill[i].count * val) / 1000);
					dd.units[0].skills.skills.skill[i].SetCountProc();
					CDebug.Logx(CDEnum.DATASET, "計算後残り継続ターン = " + dd.units[0].skills.skills.skill[i].count);
				}
			}
		}

		public void AddC0702(PartyData pd, DivisionData dd, int addval, int addcnt) {
			if (runActiveSkill.Count > 0) {
				foreach (var itr in runActiveSkill) {
					// Each running active skill with a non-zero recast cost receives addval as its
					// valC0702.
					if (itr.asd.datas.recast.cost != 0) {
						itr.valC0702 = addval;
					}
				}
			}
		}

		public void ExecCalcBattleInitSkillCalcAll(PartyData pd) {
			foreach (DivisionData dd in pd.division) {
				// Every unit with index above -1 in every valid division gets its battle-init
				// skill calculation.
				if (dd != null && dd.index > -1) {
					foreach (UnitData uitr in dd.units) {
						if (uitr != null && uitr.index > -1) {
							FunctionDataSet.Instance.skillsControlF.ExecCalcBattleInitSkillCalc(uitr.skills.skills, uitr);
						}
					}
				}
			}
		}


		public void ExecCalcBattleContinueSkillCalcAll(PartyData pd) {
			for (int i = 0; i < pd.division.Count; i++) {
				// Only units[0] of each division whose index is not NONINDEX gets the continue
				// calculation.
				if (pd.division[i] != null && pd.division[i].index != DataSetDef.NONINDEX) {
					FunctionDataSet.Instance.skillsControlF.ExecCalcBattleContinueSkillCalc(pd, pd.division[i].units[0]);
				}
			}
		}

		/// <summary>
		/// Combines two flag lists element by element up to the shorter length, then copies the
		/// longer list's tail unchanged. For example, [T,F,T] AND [F] gives [F,F,T]. All three
		/// modes are symmetric, so swapping the two lists does not change the result.
		/// </summary>
		private List<bool> CalcBoolList(List<bool> lst1, List<bool> lst2, CalcBoolListMode mod) {
			int max = 0;
			List<bool> bigl, minl;
			if (lst1.Count >= lst2.Count) {
				max = lst1.Count;
				bigl = lst1;
				minl = lst2;
			} else {
				max = lst2.Count;
				bigl = lst2;
				minl = lst1;
			}

			List<bool> ret = DataSetDef.SetInitialize<bool>(max, false);
			for (int i = 0; i < minl.Count; i++) {
				ret[i] = CalcBoolList(bigl[i], minl[i], mod);
			}

			for (int i = minl.Count; i < max; i++) {
				ret[i] = bigl[i];
			}

			return ret;
		}

		private bool CalcBoolList(bool lst1, bool lst2, CalcBoolListMode mod) {
			bool ret = false;

			// The default branch covers 論理和 and any other mode, and returns OR.
			switch (mod) {
				case CalcBoolListMode.論理積: {
					ret = lst1 && lst2;
					break;
				}
				case CalcBoolListMode.排他的論理和: {
					ret = lst1 ^ lst2;
					break;
				}
				default: {
					ret = lst1 || lst2;
					break;
				}
			}

			return ret;
		}

		public void ClearBattlePre(PartyData pd) {
			List<DivisionData> lst = GetBattleMember(pd, false);
			for (int i = 0; i < lst.Count; i++) {
				lst[i].units[0].work.ClearBattlePre();
			}
		}

		public void ClearBattlePost(PartyData pd, int sw) {
			List<DivisionData> fb = GetBattleMember(pd, false);
			for (int i = 0; i < fb.Count; i++) {
				ClearBattlePost(fb[i], sw);
			}
		}
		private void ClearBattlePost(DivisionData dd, int sw) {
			// A sw of 1 clears only Post1, 2 clears only Post2, and any other value clears both.
			// ClearBattlePostAnther runs in every case.
			switch (sw) {
				case 1: {
						dd.units[0].work.ClearBattlePost1();
						break;
					}
				case 2: {
						dd.units[0].work.ClearBattlePost2();
						break;
					}
				default: {
						dd.units[0].work.ClearBattlePost1();
						dd.units[0].work.ClearBattlePost2();
						break;
					}
			}
			dd.units[0].work.ClearBattlePostAnther();
		}

		/// <summary>
		/// 防御側チェック
		/// </summary>
		/// <param name="pdatk"></param>
		/// <param name="pddef"></param>
		public void ExecCalcBattlePostSkill1(PartyData pdatk, PartyData pddef) {
			CDebug.Logx(CDEnum.DATASET, "ExecCalcBattlePostSkill1()");

			// Clears the defending party's post-1 state. It then runs SC021 post skills from the
			// attacking party, and afterwards from each living attacker, against pddef.
			ClearBattlePost(pddef, 1);
			List<SkillConfig.SkillBase> lsb = _funcDS.skillsControlF.GetPostSkillSC021(pdatk.skills.skills);
			List<bool> flgPre = _funcDS.skillsControlF.GetPrePostSkillCheck(pdatk.skills.skills);
			List<string> user = ExecCalcBattlePostSkillProc(pddef, null, lsb, flgPre);
			List<DivisionData> lst = GetBattleMember(pdatk, true);
			for (int i = 0; i < lst.Count; i++) {
				if (lst[i].DEATH == false) {
					lsb = _funcDS.skillsControlF.GetPostSkillSC021(lst[i].units[0].skills.skills, lst[i]);
					List<bool> chk = _funcDS.skillsControlF.GetPrePostSkillCheck(lst[i].units[0].skills.skills);
					// Starts at unit 1 because unit 0's skills were collected just above, with its
					// own pre/post check flags.
					for (int j = 1; j < DataSetDef.DIVISIONDATASET_UNITS; j++) {
						if (lst[i].units[j] != null && lst[i].units[j].index != DataSetDef.NONINDEX) {
							lsb.AddRange(_funcDS.skillsControlF.GetPostSkillSC021(lst[i].units[j].skills.skills, lst[i]));
						}
					}

					List<string> def = ExecCalcBattlePostSkillProc(pddef, null, lsb, chk, lst[i]);
					List<string> proclist = DataSetDef.ListCopy(user);
					for (int ii = 0; ii < def.Count; ii++) {
						if (user.Contains(def[ii]) == false) {
							proclist.Add(def[ii]);
						}
					}
				}
			}
		}

		/// <summary>
		/// 攻撃側のチェック
		/// </summary>
		/// <param name="pd"></param>
		public void ExecCalcBattlePostSkill2(PartyData pd) {
			// Clears post-2 state and runs the party's post skills. For each living member it ORs
			// the party flags with the member's flags and runs the member's gathered skills.
			ClearBattlePost(pd, 2);
			List<SkillConfig.SkillBase> lsb = _funcDS.skillsControlF.GetPostSkill(pd.skills.skills);
			List<bool> flgPre = _funcDS.skillsControlF.GetPrePostSkillCheck(pd.skills.skills);
			List<string> user = ExecCalcBattlePostSkillProc(pd, null, lsb, flgPre);
			List<DivisionData> lst = GetBattleMember(pd, true);
			for (int i = 0; i < lst.Count; i++) {
				if (lst[i].DEATH == false) {
					lsb = _funcDS.skillsControlF.GetPostSkill(lst[i].units[0].skills.skills);
					List<bool> chk = _funcDS.skillsControlF.GetPrePostSkillCheck(lst[i].units[0].skills.skills);
					for (int j = 1; j < DataSetDef.DIVISIONDATASET_UNITS; j++) {
						if (lst[i].units[j] != null && lst[i].units[j].index != DataSetDef.NONINDEX) {
							lsb.AddRange(_funcDS.skillsControlF.GetPostSkill(lst[i].units[j].skills.skills));
						}
					}

					List<string> atk = ExecCalcBattlePostSkillProc(null, lst[i], lsb, CalcBoolList(flgPre, chk, CalcBoolListMode.論理和), lst[i]);
					List<string> proclist = new List<string>();
					// Merges party ids, then member ids, without duplicates before the final
					// processing. For example, [a,b] and [b,c] give [a,b,c].
					for (int ii = 0; ii < user.Count; ii++) {
						if (proclist.Contains(user[ii]) == false) {
							proclist.Add(user[ii]);
						}
					}

					for (int ii = 0; ii < atk.Count; ii++) {
						if (proclist.Contains(atk[ii]) == false) {
							proclist.Add(atk[ii]);
						}
					}

					ExecCalcBattlePostProc(pd, lst[i], proclist);
				}
			}
		}

		private void ClearTurnEndSkill(PartyData pd, DivisionData dd) {
			// A null pd or dd is skipped. Unit work is cleared only for units whose index is above
			// NONINDEX.
			if (pd != null) {
				pd.work.ClearBattleTurnEnd();
			}

			if (dd != null) {
				foreach (var ditr in dd.units) {
					if (ditr != null && ditr.index > DataSetDef.NONINDEX) {
						ditr.work.ClearBattleTurnEnd();
					}
				}
			}
		}
	}
}
