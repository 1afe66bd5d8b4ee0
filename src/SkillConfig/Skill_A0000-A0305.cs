/*
 * Resolves the basic attack action and a group of attack-modifier skills in battle. Each class is
 * a SkillBase subclass: its setInfo fills its identity fields, and its execCalac acts only while
 * execActive is set and count is above zero. Skill_A0000 settles the targets, either from the
 * player's choice or, when def3 already holds targets, by padding that list with random repeats.
 * It then fills per-target, per-try damage lists in the acting unit's work.com, using hit,
 * evasion, critical, block, resist and counter checks, or a fixed-damage loop when CheckE0000
 * returns a skill. The other classes pass their power and value to DataSetDef.SetList2Val in add
 * mode against their own CalcAxxxx list on the caster's work, except Skill_A0304, whose execCalac
 * does nothing; every execCalac returns an empty list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// Basic attack. Its results go into the acting unit's work.com (defDataList, hits, hitMembers,
    /// divA0000, parA0000), not into the list execCalac returns.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0000 : SkillBase
    {
        /// <summary>
        /// Only descriptive fields are set; power starts at 0 here, and the fixed-damage loop below
        /// passes the current power straight to CalcDamage.
        /// </summary>
        public override void setInfo() //情報を書く
        {
            id = "A0000";
            type = SkillType.Active2;
            mode = SkillMode.Skill;
            name = "攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "対象にダメージを伴う攻撃行動を行う";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Left empty, so count keeps the value set in setInfo unless other code changes it.
        /// </summary>
        public override void SetCountProc()
        {
        }

        //計算
        public override List<string> execCalac()
        {
            // Nothing is ever added to this list, so callers always receive an empty list from
            // this skill.
            List<string> ret = new List<string>();
            CDebug.Logx(CDEnum.SKILL, "Skill_A0000");
            //実行状態だと
            if (execActive && count > 0)
            {

                //実行元を探す
                UnitData from = CheckFrom();  //実行元の探索
                // Tries per target. It becomes useCount when targets come from the player or AI,
                // and stays 1 on the random-target path, where repeats are made by duplicating
                // list entries instead.
                int cnt = 1;                    //攻撃回数
                // Set before the targets are resolved, so it stays set even when no target is
                // found.
                from.work.com.flgA0000 = true;

                // Runs before useCount is read further down, where useCount feeds cnt and the
                // padding of def3.
                SetCountUseCountIndex(from.DIVISION);

                //ターゲット無しかどうか
                if (from.work.com.def3 == null)
                {
                    //プレイヤーのパーティなら
                    //ターゲットを尋ねるのはプレイヤーのみ
                    //AIは既に決まっててdeffindをAIのアクションで入れておく
                    if (toParty != null && toParty.Count > 0)
                    {
                        CDebug.Logx(CDEnum.SKILL, "toParty" + String.Join(", toParty", toParty.Select((PartyData value, int index) => string.Format("[{0}]{1}", index, value.unique)).ToArray()));
                        // SetAttackTarget returns the chosen divisions through the out parameter
                        // toDiv. Only a non-empty result replaces the saved targets for
                        // effectIndex, so a null or empty result keeps whatever was stored before,
                        // and the log below reads that.
                        FunctionDataSet.Instance.battleCalcF.SetAttackTarget(toParty, out toDiv, true);
                        if (toDiv != null)
                        {
                            if (toDiv.Count > 0)
                            {
                                CDebug.Logx(CDEnum.SKILL, "toDiv" + String.Join(", toDiv", toDiv.Select((DivisionData value, int index) => string.Format("[{0}]{1}", index, value.unique)).ToArray()));
                                //選択した攻撃対象を保存
                                from.work.com.SetDefData(effectIndex, toDiv, null);
                            }
                            else
                            {
                                CDebug.Logx(CDEnum.SKILL, "toDiv.Count == 0");
                            }
                        }
                        else
                        {
                            CDebug.Logx(CDEnum.SKILL, "toDiv.Count == null");
                        }
                    }

                    //攻撃回数を設定
                    cnt = useCount;
                    CDebug.Logx(CDEnum.SKILL, "A0000　通常攻撃　　atkcnt（試行回数）は " + cnt);
                    CDebug.Logx(CDEnum.SKILL, "攻撃対象　" + String.Join(", ", from.work.com.defDataList[effectIndex].defData.Select((BattleSkillWork.BTLDefData value, int index) => string.Format("[{0}]{1}", index, value.def.unique)).ToArray()));
                }
                else
                {
                    //混乱状態。ターゲットが死亡してたら削除
                    for (int a = 0; a < from.work.com.def3.Count;)
                    {
                        // RemoveAt shifts later entries down, so the index only advances when the
                        // current entry is alive; for [dead A, alive B], a stays 0, A is removed,
                        // and B is then checked at index 0.
                        if (from.work.com.def3[a].DEATH)
                        {
                            CDebug.Logx(CDEnum.SKILL, "当初ターゲット  [" + a.ToString() + "]" + from.work.com.def3[a] + "  は死亡中のため除外");
                            from.work.com.def3.RemoveAt(a);
                        }
                        else
                        {
                            a++;
                        }
                    }
                    // n is fixed before padding, so random picks come only from the living targets
                    // even though the list grows. With 2 living targets and useCount 5, the loop
                    // runs for i = 2, 3, 4 and adds 3 picks from index 0 or 1, leaving 5 entries;
                    // if def3 already holds useCount or more, nothing is added.
                    int n = from.work.com.def3.Count;
                    int val = 0;

                    // If every target was dead, nothing is saved for effectIndex and cnt stays 1,
                    // so the damage loops below work on whatever defDataList[effectIndex] already
                    // holds.
                    if (n > 0)
                    {
                        ////////防御対象の数÷試行回数
                        for (int i = from.work.com.def3.Count; i < useCount; i++)
                        {
                            // The int overload of UnityEngine.Random.Range excludes its upper
                            // bound, so val falls in 0 to n - 1; with a single target the pick is
                            // always index 0.
                            if (n > 1)  //ターゲットが複数ある場合は
                            {
                                //防御対象リストのう回数スキルで指定された回数だけ
                                val = UnityEngine.Random.Range(0, n); //乱数を取得  ターゲットの記録はeffect3を利用する
                                                                      //ターゲットが複数指定されているので、ファンブルして味方に設定したターゲットの数が残っていれば対応
                            }
                            else
                            {
                                //１人でも下記の処理は可能
                                val = 0;
                            }
                            //防御対象リストのうち回数スキルで指定された回数だけファンブルさせた対象のIndexを回数スキルの上限まで増やす
                            from.work.com.def3.Add(from.work.com.def3[val]);
                        }
                        // Each entry of the padded list becomes its own defData element with a
                        // single try, so a target picked twice is attacked twice through two
                        // entries rather than through extra tries.
                        from.work.com.SetDefData(effectIndex, from.work.com.def3, null);
                cnt = 1;
                        CDebug.Logx(CDEnum.SKILL, "A0000　無作為攻撃　　atkcnt（試行回数）は " + useCount + " → " + cnt);
                        CDebug.Logx(CDEnum.SKILL, "攻撃対象　" + String.Join(", ", from.work.com.defDataList[effectIndex].defData.Select((BattleSkillWork.BTLDefData value, int index) => string.Format("[{0}]{1}", index, value.def.unique)).ToArray()));
                    }
                    else
                    {
                        CDebug.Logx(CDEnum.SKILL, "ターゲットがいません");
                    }

                }

                // Called on both target paths, after the targets for effectIndex are settled and
                // before any damage is computed.
                from.work.com.defDataList[effectIndex].InitRecovery();

                // pddef is read once here and reused for the evasion lookup (CheckB0105), the
                // counter check (ProcCounter) and the skill clearing when evasion runs out.
                PartyData from1 = from.work.com.pddef;
                CDebug.Logx(CDEnum.SKILL, "A0000にセットされた試行回数（アクティブスキルの試行回数）  " + useCount + "    atkcnt = " + cnt);

                //必殺技チェック
                SkillBase ef = FunctionDataSet.Instance.skillsControlF.CheckE0000(from.work.com.pdatk, from.DIVISION);
                // A null result from CheckE0000 selects the normal try-by-try resolution. Any
                // returned skill switches to the fixed-damage loop, which skips the hit, evasion,
                // critical and counter checks and consumes that skill afterwards.
                if (ef == null)
                {
                    // Paired with ClearWorkB0205 after both branches, so whatever this sets up
                    // applies only to this attack.
                    FunctionDataSet.Instance.skillsControlF.CheckSkillB0205(from.DIVISION);
                    int n = 0;
                    // Starts true and turns false at the first landed try that deals nonzero HP or
                    // MP damage. Once false it never returns to true, so it stays true only if
                    // every try missed, was evaded or dealt zero.
                    flgMiss = true;
                    //通常攻撃で一気に行きます
                    for (n = 0; n < from.work.com.defDataList[effectIndex].defData.Count; n++)
                    {
                        // Entries whose index is at or below NONINDEX are skipped entirely, and
                        // their damage lists are left untouched.
                        if (from.work.com.defDataList[effectIndex].defData[n].def.index > DataSetDef.NONINDEX)
                        {
                            BattleSkillWork.BTLDefData defdat = from.work.com.defDataList[effectIndex].defData[n];
                            DivisionData defdp = defdat.def;
                            CDebug.Logx(CDEnum.SKILL, "攻撃（" + from.unique + "）  →  防御（" + defdp.unique + "）");
                            //ダメージ情報を初期化
                    if (cnt > 1)
                            {
                                // Every per-try list must hold cnt entries, because the try loop
                                // indexes them with val up to cnt - 1. damageHP, damageMP and
                                // damageAdd start at 0, while checkMiss and damageCounter start at
                                // -1, which the log below reads as the initial value.
                                defdat.damageHP = DataSetDef.SetInitialize<int>(cnt, 0);
                                defdat.checkMiss = DataSetDef.SetInitialize<int>(cnt, -1);
                                defdat.damageMP = DataSetDef.SetInitialize<int>(cnt, 0);
                                defdat.damageCounter = DataSetDef.SetInitialize<int>(cnt, -1);
                                defdat.damageAdd = DataSetDef.SetInitialize<int>(cnt, 0);
                                defdat.ListCri = DataSetDef.SetInitialize<bool>(cnt, false);
                                defdat.ListBlo = DataSetDef.SetInitialize<bool>(cnt, false);
                                defdat.ListRes = DataSetDef.SetInitialize<bool>(cnt, false);
                                CDebug.Logx(CDEnum.SKILL, "試行回数分ダメージ領域作成    defdat.damageHP.Count = " + defdat.damageHP.Count.ToString() + "    defdat.ListCri.Count = " + defdat.ListCri.Count.ToString());
                            }
                            else
                            {
                                // With one try, the Init methods reset the damage lists and the
                                // three flag lists get a single false entry, so index 0 is valid
                                // for the loop below.
                                defdat.InitDamageHP();
                                defdat.InitCheckMiss();
                                defdat.InitDamageMP();
                                defdat.InitDamageAdd();
                                defdat.InitDamageCounter();
                                defdat.ListCri = DataSetDef.SetInitialize<bool>(1, false);
                                defdat.ListBlo = DataSetDef.SetInitialize<bool>(1, false);
                                defdat.ListRes = DataSetDef.SetInitialize<bool>(1, false);
                                CDebug.Logx(CDEnum.SKILL, "１回攻撃    defdat.damageHP.Count = " + defdat.damageHP.Count.ToString() + "    defdat.ListCri.Count = " + defdat.ListCri.Count.ToString());
                            }
                            //追加ダメージの情報の初期化
                            defdat.damageSub = DataSetDef.SetInitialize<BattleSkillWork.AttributeDamageList>(cnt);
                            //ここは回避など複数計算で行う部分
                            SkillBase ef2 = FunctionDataSet.Instance.skillsControlF.CheckB0105(from1, defdp, 0);
                            // CheckB0105 looks up an evasion skill for the defender. Its useCount
                            // is not reduced inside the try loop, so while it is above zero every
                            // try that passes the hit check is evaded, and the count drops by only
                            // 1 per target after all tries.
                            bool useB0105 = false;
                            // Records that at least one try landed unevaded on this target, so
                            // hitMembers grows by at most one per target however many tries hit.
                            bool flgCounter = false;
                            int val = 0;
                            // A do-while, so a cnt of 1 still gives one try; val indexes every
                            // per-try list.
                            do
                            {
                                //回避回数があるならば回避を行う
                                bool flgFish = false;

                                //命中判定チェック
                                if (from != null && FunctionDataSet.Instance.battleCalcF.CheckHit(from.work.com, effectIndex, n))
                                {
                                    //回避回数が0以下、回避スキルがなかった場合
                                    if (ef2 != null && ef2.useCount > 0)
                                    {
                                        //回避された
                                        useB0105 = true;            //回避使用フラグを有効
                                    }
                                    else
                                    {
                                        //回避されなかった
                                        flgFish = true;
                                        flgCounter = true;
                                    }
                                }
                                // True only when CheckHit passed and no evasion was available. A
                                // failed hit check and an evaded hit both go to the else branch
                                // and are recorded as a miss.
                                if (flgFish)
                                {
                                    //攻撃したユニットのリストに記録しておいて
                                    //対象が攻撃したユニットの陣営と違う場合
                                    //足しておく-メンバーファンブルは含まないようにする。
                                    if (from.work.com.divA0000.Find((DivisionData a) => a.dominion == from.work.com.defDataList[effectIndex].defData[n].def.dominion && a.index == from.work.com.defDataList[effectIndex].defData[n].def.index) == null)
                                    {
                                        // divA0000 holds each struck division once, matched by
                                        // dominion and index, so repeated tries or duplicate
                                        // entries do not add it again.
                                        from.work.com.divA0000.Add(from.work.com.defDataList[effectIndex].defData[n].def);
                                    }
                                    CDebug.Logx(CDEnum.SKILL, "試行回数  " + val.ToString() + "回目　命中");
                                    //C0004（クリティカル率増加））のチェック
                                    FunctionDataSet.Instance.battleCalcF.CheckCR(from.work.com, effectIndex, n);
                                    //ブロックチェック
                                    FunctionDataSet.Instance.battleCalcF.CheckBlock(from.work.com, effectIndex, n);
                                    //レジストチェック
                                    FunctionDataSet.Instance.battleCalcF.CheckRegistry(from.work.com, effectIndex, n);
                                    // critical, block and resist are single values on defdat, so
                                    // each try's result is copied into the per-try lists at index
                                    // val.
                                    defdat.ListCri[val] = defdat.critical;
                                    defdat.ListBlo[val] = defdat.block;
                                    defdat.ListRes[val] = defdat.resist;
                                    //ダメージ計算の前処理
                                    FunctionDataSet.Instance.battleCalcF.CalcDamageAtk(from.work.com, effectIndex, n);
                                    //生命値からいただくのでここでは最大値のみ設定
                                    FunctionDataSet.Instance.battleCalcF.CalcDamageDef(from.work.com, effectIndex, n);
                                    //平常時ダメージ計算
                                    List<int> lainDamage = FunctionDataSet.Instance.battleCalcF.CalcDamage(from.work.com, effectIndex, n, true, 0, 0);
                                    //結果を反映
                                    defdat.damageHP[val] = lainDamage[0];
                                    // 0 marks the try as landed; the miss branch writes 1, and
                                    // slots never tried keep -1.
                                    defdat.checkMiss[val] = 0;
                                    // CalcDamage returns HP damage at index 0 and MP damage at
                                    // index 1.
                                    defdat.damageMP[val] = lainDamage[1];
                                    if (flgMiss)
                                    {
                                        flgMiss = defdat.damageHP[val] == 0 && defdat.damageMP[val] == 0;
                                    }
                                    //実行スキルのIDを記録しておく（褒賞スキルの計算に使われる）
                                    FunctionDataSet.Instance.battleCalcF.AddExecId(defdat, this.id);
                                    //属性付与系ダメージ追加チェック
                                    defdat.damageSub[val] = FunctionDataSet.Instance.battleCalcF.ExtraDamageC0601C0604(from.work.com, effectIndex, n, defdat.damageHP[val]);
                                    //　通常攻撃などに追加されるダメージチェック
                                    defdat.damageAdd[val] = FunctionDataSet.Instance.battleCalcF.ProcAddDamage(from.work.com.pdatk, from.work.com.atk, defdat.damageHP[val]);
                                    // ck2 comes back from ProcCounter. When it is true, every
                                    // damage value of this try except the counter value is zeroed
                                    // below.
                                    bool ck2 = false;
                                    //反撃スキルチェック
                                    defdat.damageCounter[val] = FunctionDataSet.Instance.battleCalcF.ProcCounter(from.work.com.pdatk, from1, from.work.com.atk, defdat.def, out ck2, from.work.com.asd, lainDamage[0]);
                                    //反撃スキルが通常攻撃扱いならば
                                    if (from.work.com.asd.datas.category == 1 && defdat.damageCounter[val] > 0)
                                    {
                                        // When the action's asd data has category 1 and the
                                        // counter produced a positive value, this try's HP damage
                                        // is replaced by the counter value.
                                        from.work.com.defDataList[effectIndex].defData[n].damageHP[val] = from.work.com.defDataList[effectIndex].defData[n].damageCounter[val];
                                    }
                                    if (ck2)
                                    {
                                        //相殺されたら攻撃側にダメ入らん
                                        from.work.com.defDataList[effectIndex].defData[n].damageHP[val] = 0;
                                        from.work.com.defDataList[effectIndex].defData[n].damageMP[val] = 0;
                                        // A fresh, empty AttributeDamageList replaces this try's
                                        // attribute damage, so it no longer carries the value set
                                        // above.
                                        from.work.com.defDataList[effectIndex].defData[n].damageSub[val] = new BattleSkillWork.AttributeDamageList();
                                        from.work.com.defDataList[effectIndex].defData[n].damageAdd[val] = 0;
                                    }
                                    // Counts landed tries across all targets. A positive total is
                                    // what allows toParty to be added to parA0000 at the end.
                                    from.work.com.hits++;
                                    CDebug.Logx(CDEnum.SKILL, "ヒット + 1");
                                }
                                else
                                {
                                    CDebug.Logx(CDEnum.SKILL, "試行回数  " + val.ToString() + "回目　ハズレ");
                                    // Only HP damage and the miss flag are written. The MP, added
                                    // and counter entries keep their initial values.
                                    defdat.damageHP[val] = 0;
                                    defdat.checkMiss[val] = 1;
                                }
                                CDebug.Logx(CDEnum.SKILL, "ダメージ  damageHP[" + val.ToString() + "] = " + from.work.com.defDataList[effectIndex].defData[n].damageHP[val]);
                                CDebug.Logx(CDEnum.SKILL, "    追加ダメージ  val " + String.Join(", ", defdat.damageSub[val].val.Select((int value, int index) => string.Format("[{0}]{1}", index, value)).ToArray()));
                                CDebug.Logx(CDEnum.SKILL, "ダメージ  damageAdd[" + val.ToString() + "] = " + from.work.com.defDataList[effectIndex].defData[n].damageAdd[val]);
                                CDebug.Logx(CDEnum.SKILL, "    反撃ダメージ  damageCounter[" + val.ToString() + "] = " + from.work.com.defDataList[effectIndex].defData[n].damageCounter[val]);
                                CDebug.Logx(CDEnum.SKILL, "defdat.checkMiss[" + val.ToString() + "](-1：初期値／0：当たり／1：ハズレ) = " + defdat.checkMiss[val]);

                                val++;
                            }
                            while (val < cnt);
                            if (flgCounter)
                            {
                                from.work.com.hitMembers += 1;
                            }
                            if (useB0105)
                            {
                                // Evasion is consumed once per target after its tries, whether one
                                // or several tries were evaded.
                                FunctionDataSet.Instance.skillsControlF.SubUseCount(ef2, defdp, 1);
                                // When the evasion count is used up, DelNoExecActive runs on the
                                // skills of the party in from1 and on every unit of the defending
                                // division whose index is above NONINDEX; null units are skipped.
                                if (ef2.useCount <= 0)
                                {
                                    if (from1 != null)
                                    {
                                        from1.skills.skills.DelNoExecActive();
                                    }
                                    if (defdp != null)
                                    {
                                        for (int i = 0; i < defdp.units.Count; i++)
                                        {
                                            if (defdp.units[i] != null && defdp.units[i].index > DataSetDef.NONINDEX)
                                            {
                                                defdp.units[i].skills.skills.DelNoExecActive();
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // EO000あり  固定ダメージ
                    CDebug.Logx(CDEnum.SKILL, "E0000あり  固定ダメージ  power = " + power);
                    // No hit, evasion, critical, block, resist or counter check runs here, so
                    // every try made counts as a hit.
                    for (int n = 0; n < from.work.com.defDataList[effectIndex].defData.Count; n++)
                    {
                        if (from.work.com.defDataList[effectIndex].defData[n].def.index > DataSetDef.NONINDEX)
                        {
                            BattleSkillWork.BTLDefData defdat = from.work.com.defDataList[effectIndex].defData[n];
                            DivisionData defdp = defdat.def;
                            CDebug.Logx(CDEnum.SKILL, "攻撃（" + from.unique + "）  →  防御（" + defdp.unique + "）");
                            //ダメージ情報を初期化
                   if (cnt > 1)
                            {
                                defdat.damageHP = DataSetDef.SetInitialize<int>(cnt, 0);
                                defdat.checkMiss = DataSetDef.SetInitialize<int>(cnt, -1);
                                defdat.damageMP = DataSetDef.SetInitialize<int>(cnt, 0);
                                defdat.damageCounter = DataSetDef.SetInitialize<int>(cnt, -1);
                                defdat.damageAdd = DataSetDef.SetInitialize<int>(cnt, 0);
                                defdat.ListCri = DataSetDef.SetInitialize<bool>(cnt, false);
                                defdat.ListBlo = DataSetDef.SetInitialize<bool>(cnt, false);
                                defdat.ListRes = DataSetDef.SetInitialize<bool>(cnt, false);
                                CDebug.Logx(CDEnum.SKILL, "試行回数分ダメージ領域作成    defdat.damageHP.Count = " + defdat.damageHP.Count.ToString() + "    defdat.ListCri.Count = " + defdat.ListCri.Count.ToString());
                            }
                            else
                            {
                                defdat.InitDamageHP();
                                defdat.InitCheckMiss();
                                defdat.InitDamageMP();
                                defdat.InitDamageAdd();
                                defdat.InitDamageCounter();
                                defdat.ListCri = DataSetDef.SetInitialize<bool>(1, false);
                                defdat.ListBlo = DataSetDef.SetInitialize<bool>(1, false);
                                defdat.ListRes = DataSetDef.SetInitialize<bool>(1, false);
                                CDebug.Logx(CDEnum.SKILL, "１回攻撃    defdat.damageHP.Count = " + defdat.damageHP.Count.ToString() + "    defdat.ListCri.Count = " + defdat.ListCri.Count.ToString());
                            }
                            //追加ダメージの情報の初期化
                            defdat.damageSub = DataSetDef.SetInitialize<BattleSkillWork.AttributeDamageList>(cnt);
                            // Indexes the tries here, as val does in the normal path.
                            int val1 = 0;

                            do
                            {
                                //平常時ダメージ計算(効果値×試行回数）
                                List<int> lainDamage = FunctionDataSet.Instance.battleCalcF.CalcDamage(from.work.com, effectIndex, n, true, power, 1);
                                //結果を反映
                                defdat.damageHP[val1] = lainDamage[0];
                                // CalcDamage above receives this skill's power and 1, where the
                                // normal path passes 0 and 0. Only index 0 of its result is
                                // stored, so damageMP keeps its initial 0.
                                defdat.checkMiss[val1] = 0;
                                //実行スキルのIDを記録しておく（褒賞スキルの計算に使われる）
                                FunctionDataSet.Instance.battleCalcF.AddExecId(defdat, this.id);
                                from.work.com.hits++;
                                CDebug.Logx(CDEnum.SKILL, "ヒット + 1");
                // Stops once the damage summed over this target's tries reaches its current HP.
                // With hp.now 30, cnt 3 and 20 per try, try 0 sums 20 and continues, try 1 sums 40
                // and breaks, and slot 2 keeps damage 0 and checkMiss -1.
                if (defdat.def.hp.now <= defdat.damageHP.Sum())
                {
                    CDebug.Logx(CDEnum.SKILL, "現在のHP(" + defdat.def.hp.now + ")    ダメージ累計(" + defdat.damageHP.Sum() + ")  死亡確定なので試行回数の残りスルー");
                    break;
                }
                val1++;
                            }
                            while (val1 < cnt);
                            // Incremented for every valid target, since each try in this path
                            // lands.
                            from.work.com.hitMembers += 1;
                        }
                    }
                    // Runs once, after all targets, so a single activation covers the whole target
                    // list.
                    ef.SetCount(0, null, true); //発動したら効果回数をを０にしてロックをかける
                    ef.LockExecActive();          //１回のみ発動

                    // The fixed-damage path always counts as not missed, even if every computed
                    // damage was 0.
                    flgMiss = false;
                }
                //次の攻撃に影響するのでクリア
                FunctionDataSet.Instance.battleCalcF.ClearWorkB0205(from.DIVISION);

                CDebug.Logx(CDEnum.SKILL, "今回のヒット回数は " + from.work.com.hits);

                // hits is not reset in this method, so the check uses whatever total work.com
                // holds at this point. toParty is added only when it is non-empty.
                if (toParty != null && toParty.Count > 0 && from.work.com.hits > 0 )
                {
                    from.work.com.parA0000.AddRange(toParty);
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// Critical modifier. count starts at 1, so execCalac stops acting once count reaches 0.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0101 : SkillBase
    {
        public override void setInfo() //情報を書く
        {
            id = "A0101";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Skill;
            name = "必殺";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "クリティカル確率及び威力上昇。【0～1000/－】クリティカル率上昇は50％上限。（性能値500相当）クリティカル威力上昇は100％上限。（性能値1000相当）";
            count = 1;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
        }

        //計算
        public override List<string> execCalac()
        {
            // Like the other modifier skills, this returns an empty list; the effect is the write
            // into the caster's work data.
            List<string> ret = new List<string>();
            if (execActive && count > 0)
            {
                UnitData xx = CheckFrom();
                // When CheckFrom yields null, nothing is written. Otherwise power and value are
                // passed together, in add mode and with arguments 2 and 0, into CalcA0101, and
                // each class below repeats this call shape with its own list.
                if (xx != null)
                {
                    //攻撃時上昇値
                    DataSetDef.SetList2Val(xx.work.CalcA0101, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// Same flow as Skill_A0101 but writes to CalcA0102; count starts at 1.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0102 : SkillBase
    {
        public override void setInfo() //情報を書く
        {
            id = "A0102";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Skill;
            name = "致命";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "クリティカル時のクリティカルダメージ補正値が威力値分増加する。";
            count = 1;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
        }

        //計算
        public override List<string> execCalac()
        {
            // Always returns an empty list; the only effect is the write into CalcA0102.
            List<string> ret = new List<string>();
            if (execActive && count > 0)
            {
                UnitData xx = CheckFrom();
                // Skipped when CheckFrom yields null.
                if (xx != null)
                {
                    //攻撃時上昇値
                    DataSetDef.SetList2Val(xx.work.CalcA0102, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// Same flow as Skill_A0101 but writes to CalcA0201; count starts at 1.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0201 : SkillBase
    {
        public override void setInfo() //情報を書く
        {
            id = "A0201";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Skill;
            name = "必中";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "100％必中攻撃（対象の回避判定を無視する）";
            count = 1;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
        }

        //計算
        public override List<string> execCalac()
        {
            List<string> ret = new List<string>();
            if (execActive && count > 0)
            {
                UnitData xx = CheckFrom();
                // Skipped when CheckFrom yields null; otherwise power and value go into CalcA0201.
                if (xx != null)
                {
                    //攻撃時上昇値
                    DataSetDef.SetList2Val(xx.work.CalcA0201, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// Same flow as Skill_A0101 but writes to CalcA0202. count starts at SkillBase.MAXCOUNT rather
    /// than 1.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0202 : SkillBase
    {
        public override void setInfo() //情報を書く
        {
            id = "A0202";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Skill;
            name = "命中上昇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "攻撃命中補正に性能値分の数値を加算";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
        }

        //計算
        public override List<string> execCalac()
        {
            List<string> ret = new List<string>();
            if (execActive && count > 0)
            {
                UnitData xx = CheckFrom();
                // Skipped when CheckFrom yields null; otherwise power and value go into CalcA0202.
                if (xx != null)
                {
                    //攻撃時上昇値
                    DataSetDef.SetList2Val(xx.work.CalcA0202, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// Same flow as Skill_A0101 but writes to CalcA0301; count starts at 1.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0301 : SkillBase
    {
        public override void setInfo() //情報を書く
        {
            id = "A0301";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Skill;
            name = "防御無視";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "攻撃した対象に、【防御付与】効果が掛かっている場合、ダメージカット率を威力値分減少させて、ダメージを与えるまた、カット率減少で【防御付与】の値が０以下になった場合、【防御付与】の効果を消去する";
            count = 1;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
        }

        //計算
        public override List<string> execCalac()
        {
            List<string> ret = new List<string>();
            if (execActive && count > 0)
            {
                UnitData xx = CheckFrom();
                // Skipped when CheckFrom yields null; otherwise power and value go into CalcA0301.
                if (xx != null)
                {
                    //攻撃時上昇値
                    DataSetDef.SetList2Val(xx.work.CalcA0301, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// Same flow as Skill_A0101 but writes to CalcA0302; count starts at 1.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0302 : SkillBase
    {
        public override void setInfo() //情報を書く
        {
            id = "A0302";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Skill;
            name = "予防無視";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "予防の効果を無視して状態異常を付与する【－/－】";
            count = 1;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
        }

        //計算
        public override List<string> execCalac()
        {
            List<string> ret = new List<string>();
            if (execActive && count > 0)
            {
                UnitData xx = CheckFrom();
                // Skipped when CheckFrom yields null; otherwise power and value go into CalcA0302.
                if (xx != null)
                {
                    //攻撃時上昇値
                    DataSetDef.SetList2Val(xx.work.CalcA0302, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// Same flow as Skill_A0101 but writes to CalcA0303. count starts at SkillBase.MAXCOUNT.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0303 : SkillBase
    {
        public override void setInfo() //情報を書く
        {
            id = "A0303";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Skill;
            name = "防御削減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "攻撃した対象に、【防御付与】効果が掛かっている場合、ダメージカット率を威力値分減少させて、ダメージを与える。また、カット率減少で【防御付与】の値が０以下になった場合、【防御付与】の効果を消去する。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
        }

        //計算
        public override List<string> execCalac()
        {
            List<string> ret = new List<string>();
            if (execActive && count > 0)
            {
                UnitData xx = CheckFrom();
                // Skipped when CheckFrom yields null; otherwise power and value go into CalcA0303.
                if (xx != null)
                {
                    //攻撃時上昇値
                    DataSetDef.SetList2Val(xx.work.CalcA0303, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// Defines its identity like the others, but execCalac never reads execActive or count and
    /// writes to no work list. count starts at SkillBase.MAXCOUNT.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0304 : SkillBase
    {
        public override void setInfo() //情報を書く
        {
            id = "A0304";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Skill;
            name = "ブロック貫通";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "対象のブロック率を威力値％分減少させる";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
        }

        //計算
        public override List<string> execCalac()
        {
            // Returned as is, so calling this skill has no effect on battle data.
            List<string> ret = new List<string>();
            return ret;
        }
    }

    /// <summary>
    /// Same flow as Skill_A0101 but writes to CalcA0305. count starts at SkillBase.MAXCOUNT.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_A0305 : SkillBase
    {
        public override void setInfo() //情報を書く
        {
            id = "A0305";
            type = SkillBase.SkillType.Active0;
            mode = SkillBase.SkillMode.Skill;
            name = "カブト割";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "攻撃が命中した場合、敵の防御力を威力値％分減少させる。※最大75％";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
        }

        //計算
        public override List<string> execCalac()
        {
            List<string> ret = new List<string>();
            if (execActive && count > 0)
            {
                UnitData xx = CheckFrom();
                // Skipped when CheckFrom yields null; otherwise power and value go into CalcA0305.
                if (xx != null)
                {
                    //攻撃時上昇値
                    DataSetDef.SetList2Val(xx.work.CalcA0305, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                }
            }
            return ret;
        }
    }


}
