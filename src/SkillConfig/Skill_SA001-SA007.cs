/*
 * Seven serializable skill classes, each tagged SkillClassSetup, derive from SkillBase. Each one
 * overrides setInfo to fill the base fields and execCalac to apply its effect. Every execCalac
 * does nothing unless execActive is set and count is above zero. SA001 runs a full attack. It
 * picks targets into atk.work.com.defDataList[effectIndex], sizes per-attempt result arrays for
 * each target, and fills them either by normal hit, critical and damage checks or, when CheckE0000
 * returns a skill, by fixed damage from power. SA002 through SA007 each add power and value into
 * their own CalcSA00x list on the acting unit's work data.
 */
using System.Collections.Generic;
using System.Linq;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// Attack skill. execCalac works mostly through atk.work.com, whose def3, defDataList, hits,
    /// hitMembers, divA0000 and parA0000 are read and written here. SetCountProc is empty, so
    /// execCalac itself never lowers count.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SA001 : SkillBase
    {
        /* 攻撃  (b0005) */

        //クラスを継承する場合は、このセットアップは必須となる
        public override void setInfo()
        {
            //ベース必須
            id = "SA001";                                        //スキルＩＤ
            // Type Last2, while SA002 to SA007 all use Active0.
            type = SkillBase.SkillType.Last2;                //スキルのタイプ	
            mode = SkillBase.SkillMode.Skill;                  //スキルのモード	
            name = "攻撃";                                      //スキル名
            power = 0;                                          //威力
            hierarchy = Hierarchy;                              //スキルの性能一覧のディクショナリー値
            timing = SkillBase.SkillTiming.計算;                //スキルの発動がどのタイミングで随時使われるのか
            comment = "対象にダメージを伴う攻撃行動を行う";    //コメント
            // Starts at MAXCOUNT rather than 1 as in the other six skills, so the count > 0 guard
            // in execCalac passes for as long as count is not lowered elsewhere.
            count = SkillBase.MAXCOUNT;                         //発動回数の初期化
            // Both dominion and index start at -1 in all seven skills.
            dominion = -1;
            index = -1;
        }

        //カウント減算の方法
        public override void SetCountProc()
        {
        }

        //返値の説明（List<String>）
        //returnStr[0]　実行したスキルの実行前のスキルフルネーム
        //returnStr[1]　実行したスキルの実行後のスキルフルネーム
        //Stsel.cs参考
        public override List<string> execCalac()
        {
            // Nothing is ever added, so every path returns an empty list despite the return-value
            // comment above.
            List<string> returnStr = new List<string>() { };

            // The log fires on every call, even when the guards below stop all work.
            CDebug.Logx(CDEnum.DATASET, "Skill_SA001");
            // Both guards must pass; otherwise the method returns the empty list with no side
            // effects on unit data.
            if (execActive)
            {
                // Every step from here uses atk from CheckFrom without a null check, except inside
                // the hit loop.
                if (count > 0)
                {
                    //攻撃をかける者
                    UnitData atk = CheckFrom();
                    //攻撃回数をnormalAtkに渡す
                    int atkcnt = 1;

                    //連続攻撃回数をフラグで指定（ヒット回数に対する回避トリガーの消費の計算に使用するためフラグを建てておく）
                    atk.work.com.flgA0000 = true;
                    // Called before useCount is read in either target branch below, and before the
                    // attempt counts are derived from it.
                    SetCountUseCountIndex(atk.DIVISION);


                    //攻撃対象が初期化されてない時初期化
                    if (atk.work.com.def3 == null)
                    {
                        // First-target path, taken when def3 is null. Targets come from toParty
                        // through SetAttackTarget, which fills toDiv. defDataList is written only
                        // when toDiv is non-empty; a null or empty toParty leaves
                        // defDataList[effectIndex] as it was.
                        if (toParty != null && toParty.Count > 0)
                        {
                            {
                                // Logs each party as [index]unique for tracing target choice.
                                CDebug.Logx(CDEnum.DATASET, "toParty" + string.Join(", toParty", toParty.Select((PartyData value, int index) => string.Format("[{0}]{1}", index, value.unique)).ToArray()));
                                // The true argument and the out toDiv are what feed SetDefData
                                // below.
                                FunctionDataSet.Instance.battleCalcF.SetAttackTarget(toParty, out toDiv, true);
                            }
                            // A null or empty toDiv only logs, so the loops below see whatever
                            // defDataList already held.
                            if (toDiv != null)
                            {
                                if (toDiv.Count > 0)
                                {
                                    CDebug.Logx(CDEnum.DATASET, "toDiv" + string.Join(", toDiv", toDiv.Select((DivisionData value, int index) => string.Format("[{0}]{1}", index, value.unique)).ToArray()));

                                    // The third argument is null here, unlike the two-argument
                                    // call in the def3 branch.
                                    atk.work.com.SetDefData(effectIndex, toDiv, null);
                                }
                                else
                                {
                                    // No targets are set in this case, but the attack still
                                    // carries on with atkcnt = useCount.
                                    CDebug.Logx(CDEnum.DATASET, "toDiv.Count == 0");
                                }
                            }
                            else
                            {
                                // Same outcome as an empty toDiv: logging only.
                                CDebug.Logx(CDEnum.DATASET, "toDiv.Count == null");
                            }
                        }

                        // In this path every target gets useCount attempts. For example, useCount
                        // 3 gives three hit checks per target in the loop below.
                        atkcnt = useCount;


                        // Records the attempt count chosen for this path.
                        CDebug.Logx(CDEnum.DATASET, "SA001　通常攻撃　　atkcnt（試行回数）は " + atkcnt);
                        // Indexes defDataList[effectIndex] even when SetDefData was not called
                        // above, so that entry must already exist.
                        CDebug.Logx(CDEnum.DATASET, "攻撃対象　" + string.Join(", ", atk.work.com.defDataList[effectIndex].defData.Select((value, index) => string.Format("[{0}]{1}", index, value.def.unique)).ToArray()));
                    }
                    else
                    {
                        //死亡のものは消す
                        for (int pnt = 0; pnt < atk.work.com.def3.Count; )
                        {
                            // DEATH decides removal; only live targets stay.
                            if (atk.work.com.def3[pnt].DEATH)
                            {
                                // Logs the slot and target of each entry dropped.
                                CDebug.Logx(CDEnum.DATASET, "当初ターゲット  [" + pnt + "]" + atk.work.com.def3[pnt] + "  は死亡中のため除外");
                                // This changes def3 itself, so later calls see the reduced list.
                                atk.work.com.def3.RemoveAt(pnt);
                            }
                            else
                            {
                                pnt++;
                            }
                        }

                        // Live count taken before padding. It is the exclusive upper bound of the
                        // random pick, so added entries are always copies of the original live
                        // targets, never of earlier copies.
                        int useCountBase = atk.work.com.def3.Count;

                        // Holds the slot picked for each padding entry.
                        int randoBase = 0;

                        //攻撃対象が残ってる時は、数に合わせて割り振る。死んでいるのがいたら、生きている人から再抽出してあげる
                        if (useCountBase > 0)
                        {
                            // Pads def3 until its length reaches useCount. For example, 2 live
                            // targets and useCount 5 add 3 entries, each a copy of slot 0 or 1
                            // (UnityEngine.Random.Range with int bounds never returns the max). If
                            // def3 already holds useCount or more, nothing is added.
                            for (int pnt = atk.work.com.def3.Count; pnt < useCount; pnt++)
                            {
                                //ターゲットが残ってた場合は、ランダムで数割り振りましょう
                                if (useCountBase > 1)
                                {
                                    //0～useCountBaseをランダムで取得する
                                    randoBase = UnityEngine.Random.Range(0, useCountBase);
                                }
                                else
                                {
                                    // With a single live target every padding entry is that
                                    // target, so the random call is skipped.
                                    randoBase = 0;
                                }

                                //数が不足してたら、抽出者をリストに加えて埋める
                                atk.work.com.def3.Add(atk.work.com.def3[randoBase]);
                            }

                            // The padded list, which may hold the same target several times,
                            // becomes the defender list for this effect.
                            atk.work.com.SetDefData(effectIndex, atk.work.com.def3);

                            //試行回数は攻撃対象が残ってるので、必要なし（1回だけさせればいい）
                            //大元から試行回数達した当初の敵対象の数用意させとけば、複数回させてオッケー（アタッカーが15体いてｄｔ発動したら、15回行動が起きるのは確定）
                            atkcnt = 1;


                            // The count moves into the list length, so atkcnt is 1. With 5
                            // entries, 5 single-attempt strikes run, rather than 5 attempts each.
                            CDebug.Logx(CDEnum.DATASET, "SA001　無作為攻撃　　atkcnt（試行回数）は " + useCount + " → " + atkcnt);
                            // Lists the final defender entries, duplicates included.
                            CDebug.Logx(CDEnum.DATASET, "攻撃対象　" + string.Join(", ", atk.work.com.defDataList[effectIndex].defData.Select((value, index) => string.Format("[{0}]{1}", index, value.def.unique)).ToArray()));
                        }
                        //全滅の時はだれも殺さない
                        else
                        {
                            // All original targets are dead. defDataList is not updated here, and
                            // atkcnt stays 1 for any entries already held there.
                            CDebug.Logx(CDEnum.DATASET, "ターゲットがいません");
                        }
                    }
                    // Runs after every target path, before either damage branch.
                    atk.work.com.defDataList[effectIndex].InitRecovery();

                    //攻撃パーティ
                    PartyData pddef = atk.work.com.pddef;
                    // Logs useCount, not atkcnt, so the two can differ in the def3 branch.
                    CDebug.Logx(CDEnum.DATASET, "SA001にセットされた試行回数（アクティブスキルの試行回数）  " + useCount);


                    //Ｅ０００３　アタッカーのバーサーカー
                    SkillBase ret_set_0003 = FunctionDataSet.Instance.skillsControlF.CheckE0000(atk.work.com.pdatk, atk.DIVISION);
                    //コントロールも可能。例えば、バーサーカー状態を経由して通常攻撃ではなく、固有のスキルになるとか
                    //ヤンデレ状態を経由して、完全にコントロールされてしまって、みたいなのもいくらでも作れるはず
                    //取得した処理の中身でコントロールできる状況を作ればいい

                    //バーサーカーを発動してないターンは処理しない。
                    if (ret_set_0003 == null)      //通常処理
                    {
                        //Ｂ０２０５　ヌーラ
                        //暗視
                        //スキル効果：体力1%の何となくダメージのちまちま攻撃を光球×９個に対して行う
                        FunctionDataSet.Instance.skillsControlF.CheckSkillB0205(atk.DIVISION);

                        // Normal branch, taken when CheckE0000 returned null. Each defender entry
                        // is resolved in turn, with atkcnt attempts apiece.
                        for (int pnt = 0; pnt < atk.work.com.defDataList[effectIndex].defData.Count; pnt++)
                        {
                            // Entries whose def.index is not above NONINDEX are skipped and keep
                            // their old result arrays.
                            if (atk.work.com.defDataList[effectIndex].defData[pnt].def.index > DataSetDef.NONINDEX)
                            {
                                // Results are written both through defdat and through the full
                                // defDataList path below.
                                BattleSkillWork.BTLDefData defdat = atk.work.com.defDataList[effectIndex].defData[pnt];
                                DivisionData def = defdat.def;

                                // Traces each attacker and defender pair.
                                CDebug.Logx(CDEnum.DATASET, "攻撃（" + atk.unique + "）  →  防御（" + def.unique + "）");

                                //回数分配列を初期化
                                if (atkcnt > 1)
                                {
                                    // Each array gets one slot per attempt. checkMiss and
                                    // damageCounter start at -1, which the log at the end of the
                                    // loop reads as the initial state; the rest start at 0 or
                                    // false.
                                    defdat.damageHP = DataSetDef.SetInitialize<int>(atkcnt, 0);
                                    defdat.checkMiss = DataSetDef.SetInitialize<int>(atkcnt, -1);
                                    defdat.damageMP = DataSetDef.SetInitialize<int>(atkcnt, 0);
                                    defdat.damageCounter = DataSetDef.SetInitialize<int>(atkcnt, -1);
                                    defdat.damageAdd = DataSetDef.SetInitialize<int>(atkcnt, 0);
                                    defdat.ListCri = DataSetDef.SetInitialize<bool>(atkcnt, false);
                                    defdat.ListBlo = DataSetDef.SetInitialize<bool>(atkcnt, false);
                                    defdat.ListRes = DataSetDef.SetInitialize<bool>(atkcnt, false);
                                }
                                else
                                {
                                    //被貫通が発動しても、複数になってしまうので、（１回目で初期化されますが、２回目以降なので初期化されない）
                                    defdat.InitDamageHP();
                                    // In the single-attempt case the Init methods reset the damage
                                    // arrays, and the three flag lists are rebuilt at length 1
                                    // just below, so index 0 is always valid.
                                    defdat.InitCheckMiss();
                                    defdat.InitDamageMP();
                                    defdat.InitDamageAdd();
                                    defdat.InitDamageCounter();

                                    // Must match atkcnt, because ListCri, ListBlo and ListRes are
                                    // indexed by cnt in the hit loop.
                                    defdat.ListCri = DataSetDef.SetInitialize<bool>(1, false);
                                    defdat.ListBlo = DataSetDef.SetInitialize<bool>(1, false);
                                    defdat.ListRes = DataSetDef.SetInitialize<bool>(1, false);
                                }

                                //回数分ダメージ確定カウンター用のデータ出力
                                defdat.damageSub = DataSetDef.SetInitialize<BattleSkillWork.AttributeDamageList>(atkcnt);



                                //B0105　被様々な攻撃回数判定スキル、スキルの保持が二回あったら、カウント判定する、なければ通常処理
                                SkillBase ret_safe1 = FunctionDataSet.Instance.skillsControlF.CheckB0105(pddef, def);
                                // count_flag marks that ret_safe1 took at least one hit.
                                // skill_flag marks that at least one attempt landed on this
                                // defender.
                                bool count_flag = false;
                                // Both flags are per defender, reset for each entry in the loop.
                                bool skill_flag = false;
                                // Declared outside the for so the loop starts from a fresh zero
                                // each time.
                                int cnt = 0;
                                // One hit check and one damage result per attempt slot.
                                for (cnt = 0; cnt < atkcnt; ++cnt)
                                {
                                    //防御用（理由は*1参照）
                                    bool getHitFlag = false;
                                    // CheckHit runs per attempt. A failed check and a hit taken by
                                    // ret_safe1 both end up on the miss path below.
                                    if (atk != null && FunctionDataSet.Instance.battleCalcF.CheckHit(atk.work.com, effectIndex, pnt))
                                    {
                                        //１回以上の使用回数を保持している場合はスキル発動　（不死身剣士（回数は1回しか消費しないようにする）、絶対回避（２回使用、実際はスキル発動まで到達しない））
                                        //これは状態異常が使用回数を持つ処理の前にないと無双する。回数のための攻撃の後にスキルを持っていたら、回数消費しないし、命中とみなされるため、
                                        //本来は非発動になる絶対回避が発動して、絶対回避は２回しか発動しないので、これのせいでヒットしているのに、回避できないといったことが起こる。
                                        if (ret_safe1 == null || ret_safe1.useCount <= 0)
                                        {
                                            // A hit counts only when ret_safe1 is null or has no
                                            // uses left.
                                            getHitFlag = true;
                                            skill_flag = true;
                                        }
                                        else
                                        {
                                            // ret_safe1 still had uses, so this hit is charged to
                                            // it and recorded as a miss. Its useCount is lowered
                                            // once per defender after the loop, not once per
                                            // attempt.
                                            count_flag = true;
                                        }
                                    }
                                    // Only counted hits reach damage. Missed and absorbed attempts
                                    // both go to the else branch.
                                    if (getHitFlag)
                                    {
                                        //攻撃ヒット者と被ヒット者の一覧を更新
                                        if (atk.work.com.divA0000.Find(a => a.dominion == atk.work.com.defDataList[effectIndex].defData[pnt].def.dominion && a.index == atk.work.com.defDataList[effectIndex].defData[pnt].def.index) == null)
                                        {
                                            // A defender is added at most once, matched by
                                            // dominion and index. Repeated attempts or padded
                                            // duplicates of the same target do not add it again.
                                            atk.work.com.divA0000.Add(atk.work.com.defDataList[effectIndex].defData[pnt].def);
                                        }

                                        CDebug.Logx(CDEnum.DATASET, "試行回数  " + cnt + "回目　命中");
                                        //クリティカル、ブロック、移動、貫通の判定
                                        FunctionDataSet.Instance.battleCalcF.CheckCR(atk.work.com, effectIndex, pnt);
                                        // CheckCR, CheckBlock and CheckRegistry must all run
                                        // before the critical, block and resist flags are copied
                                        // just below.
                                        FunctionDataSet.Instance.battleCalcF.CheckBlock(atk.work.com, effectIndex, pnt);
                                        // Resist is rolled last of the three checks.
                                        FunctionDataSet.Instance.battleCalcF.CheckRegistry(atk.work.com, effectIndex, pnt);

                                        //ＣＲ、ブロック情報の一時保存
                                        //ダメージ計算で情報が書き換わって、それを参照することがあるが、int型ならいいけど、boolはだめ
                                        //なので、一時保存ようの配列を用意しておいて、保存しておく
                                        atk.work.com.defDataList[effectIndex].defData[pnt].ListCri[cnt] = atk.work.com.defDataList[effectIndex].defData[pnt].critical;
                                        // Slot cnt holds this attempt's values, so earlier
                                        // attempts keep their own flags.
                                        atk.work.com.defDataList[effectIndex].defData[pnt].ListBlo[cnt] = atk.work.com.defDataList[effectIndex].defData[pnt].block;
                                        // Same per-attempt copy for resist.
                                        atk.work.com.defDataList[effectIndex].defData[pnt].ListRes[cnt] = atk.work.com.defDataList[effectIndex].defData[pnt].resist;

                                        //ダメージ計算

                                        //（％減少)攻撃時の計算

                                        //（％減少)ダメージの計算
                                        FunctionDataSet.Instance.battleCalcF.CalcDamageAtk(atk.work.com, effectIndex, pnt);
                                        // The attack-side and defense-side adjustments run before
                                        // CalcDamage, which returns the final pair of values.
                                        FunctionDataSet.Instance.battleCalcF.CalcDamageDef(atk.work.com, effectIndex, pnt);
                                        // damage[0] is stored as HP damage and damage[1] as MP
                                        // damage.
                                        List<int> damage = FunctionDataSet.Instance.battleCalcF.CalcDamage(atk.work.com, effectIndex, pnt);

                                        // Must be stored before the two extra-damage calls below,
                                        // which read damageHP[cnt].
                                        atk.work.com.defDataList[effectIndex].defData[pnt].damageHP[cnt] = damage[0];
                                        // 0 marks a landed attempt.
                                        atk.work.com.defDataList[effectIndex].defData[pnt].checkMiss[cnt] = 0;
                                        // MP damage for the same attempt slot.
                                        atk.work.com.defDataList[effectIndex].defData[pnt].damageMP[cnt] = damage[1];
                                        // Records this skill's id on the defender entry for each
                                        // landed attempt.
                                        FunctionDataSet.Instance.battleCalcF.AddExecId(defdat, id);
                                        //吸収系と追加ダメージ系はここで実行
                                        atk.work.com.defDataList[effectIndex].defData[pnt].damageSub[cnt] = FunctionDataSet.Instance.battleCalcF.ExtraDamageC0601C0604(atk.work.com, effectIndex, pnt, atk.work.com.defDataList[effectIndex].defData[pnt].damageHP[cnt]);
                                        // Uses the attacking party, atk.work.com.atk and this
                                        // attempt's HP damage, after damageSub has been filled
                                        // from the same value.
                                        atk.work.com.defDataList[effectIndex].defData[pnt].damageAdd[cnt] = FunctionDataSet.Instance.battleCalcF.ProcAddDamage(atk.work.com.pdatk, atk.work.com.atk, atk.work.com.defDataList[effectIndex].defData[pnt].damageHP[cnt]);

                                        //ダメージが発生した場合には、自システム内で保有するヒット回数を１上げる、ヒット回数は（aやｄｔにある）スキル発動データに記録される
                                        atk.work.com.hits++;
                                        // hits rises once per landed attempt, so 3 landed attempts
                                        // on one target add 3.
                                        CDebug.Logx(CDEnum.DATASET, "ヒット + 1");
                                    }
                                    else
                                    {
                                        //ハズレ時にどのスキルでそうなったのかを記載する場所がない
                                        CDebug.Logx(CDEnum.DATASET, "試行回数  " + cnt + "回目　ハズレ");
                                        // A miss zeroes HP damage. MP, add and sub damage keep the
                                        // values set when the arrays were sized.
                                        defdat.damageHP[cnt] = 0;
                                        // 1 marks a miss, whether CheckHit failed or ret_safe1
                                        // took the hit.
                                        defdat.checkMiss[cnt] = 1;
                                    }
                                    // Logs run for every attempt, hit or miss.
                                    CDebug.Logx(CDEnum.DATASET, "ダメージ  damageHP[" + cnt + "] = " + atk.work.com.defDataList[effectIndex].defData[pnt].damageHP[cnt]);
                                    // Also runs on misses, reading the damageSub entry set when
                                    // the arrays were sized.
                                    CDebug.Logx(CDEnum.DATASET, "    追加ダメージ  val " + string.Join(", ", atk.work.com.defDataList[effectIndex].defData[pnt].damageSub[cnt].val.Select((value, index) => string.Format("[{0}]{1}", index, value)).ToArray()));
                                    CDebug.Logx(CDEnum.DATASET, "ダメージ  damageAdd[" + cnt + "] = " + atk.work.com.defDataList[effectIndex].defData[pnt].damageAdd[cnt]);
                                    // damageCounter is never written in this loop, so it shows the
                                    // value it was sized with.
                                    CDebug.Logx(CDEnum.DATASET, "    反撃ダメージ  damageCounter[" + cnt + "] = " + atk.work.com.defDataList[effectIndex].defData[pnt].damageCounter[cnt]);
                                    // Shows the final state of the attempt slot.
                                    CDebug.Logx(CDEnum.DATASET, "defdat.checkMiss[" + cnt + "](-1：初期値／0：当たり／1：ハズレ) = " + defdat.checkMiss[cnt]);
                                }
                                // hitMembers counts defenders, not attempts. For example, 3
                                // attempts with 2 landing add 2 to hits but 1 to hitMembers.
                                if (skill_flag)
                                {
                                    // Added once per defender with at least one landed attempt.
                                    atk.work.com.hitMembers += 1;
                                }
                                //回数を消費したとき（回数消費したスキルのそれぞれの対応）
                                if (count_flag)
                                {
                                    //回数をデクリメント
                                    FunctionDataSet.Instance.skillsControlF.SubUseCount(ret_safe1, def);
                                    //カウント継続判定
                                    if (ret_safe1.useCount <= 0)
                                    {
                                        //攻撃者のスキルから０スキルを削除（二重に保持することもあるが、攻撃する限り回数消費するから、何かしら消費する。防御ターンのスキル回数は減算できないので、攻撃回数で無効化判定をさせる）
                                        if (pddef != null)
                                        {
                                            // Runs only after ret_safe1 is down to 0 uses. Clears
                                            // skills on the defending party, then on each valid
                                            // unit of def.
                                            pddef.skills.skills.DelNoExecActive();
                                        }
                                        //防御者のスキルから０スキルを削除
                                        if (def != null)
                                        {
                                            // Walks every unit slot of the defender.
                                            for (int i = 0; i < def.units.Count; i++)
                                            {
                                                // Null slots and slots at NONINDEX or below are
                                                // skipped.
                                                if (def.units[i] != null && def.units[i].index > DataSetDef.NONINDEX)
                                                {
                                                    // Same cleanup as the party call, unit by unit.
                                                    def.units[i].skills.skills.DelNoExecActive();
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
                        // CheckE0000 returned a skill. Every target takes fixed damage based on
                        // power: no hit, critical, block or resist checks, and no ret_safe1
                        // handling.
                        CDebug.Logx(CDEnum.DATASET, "SF001あり  固定ダメージ  power = " + power);
                        // Same defender walk and NONINDEX skip as the normal branch.
                        for (int pnt = 0; pnt < atk.work.com.defDataList[effectIndex].defData.Count; pnt++)
                        {
                            if (atk.work.com.defDataList[effectIndex].defData[pnt].def.index > DataSetDef.NONINDEX)
                            {
                                BattleSkillWork.BTLDefData defdat = atk.work.com.defDataList[effectIndex].defData[pnt];
                                DivisionData def = defdat.def;

                                // Traces each pair, as in the normal branch.
                                CDebug.Logx(CDEnum.DATASET, "攻撃（" + atk.unique + "）  →  防御（" + def.unique + "）");

                                //回数分配列を初期化
                                if (atkcnt > 1)
                                {
                                    // Only the five damage arrays are resized here. ListCri,
                                    // ListBlo and ListRes are left untouched in this branch.
                                    defdat.damageHP = DataSetDef.SetInitialize<int>(atkcnt, 0);
                                    defdat.checkMiss = DataSetDef.SetInitialize<int>(atkcnt, -1);
                                    defdat.damageMP = DataSetDef.SetInitialize<int>(atkcnt, 0);
                                    defdat.damageCounter = DataSetDef.SetInitialize<int>(atkcnt, -1);
                                    defdat.damageAdd = DataSetDef.SetInitialize<int>(atkcnt, 0);
                                }
                                else
                                {
                                    //被貫通が発動しても、複数になってしまうので、（１回目で初期化されますが、２回目以降なので初期化されない）
                                    defdat.InitDamageHP();
                                    // Single-attempt reset, as in the normal branch.
                                    defdat.InitCheckMiss();
                                    defdat.InitDamageMP();
                                    defdat.InitDamageAdd();
                                    defdat.InitDamageCounter();
                                }

                                //回数分ダメージ確定カウンター用のデータ出力
                                defdat.damageSub = DataSetDef.SetInitialize<BattleSkillWork.AttributeDamageList>(atkcnt);

                                //若ウーンズの始まり
                                for (int cnt = 0; cnt < atkcnt; ++cnt)
                                {

                                    //ダメージ計算

                                    //（％減少)攻撃時の計算

                                    //（％減少)ダメージの計算
                                    List<int> damage = FunctionDataSet.Instance.battleCalcF.CalcDamage(atk.work.com, effectIndex, pnt, true, power, 1);

                                    // Every attempt lands, so checkMiss is set to 0 and hits
                                    // always rises.
                                    atk.work.com.defDataList[effectIndex].defData[pnt].damageHP[cnt] = damage[0];
                                    // No miss path exists in this branch.
                                    atk.work.com.defDataList[effectIndex].defData[pnt].checkMiss[cnt] = 0;
                                    //ＳＦ等は絶対当たるのでＨＩＴもらいます。
                                    FunctionDataSet.Instance.battleCalcF.AddExecId(defdat, id);
                                    // Each attempt made adds one hit.
                                    atk.work.com.hits++;
                                    CDebug.Logx(CDEnum.DATASET, "ヒット + 1");

                                    //マジックキュア回数切れの行動
                                    if (defdat.def.hp.now <= defdat.damageHP.Sum())
                                    {
                                        // The cumulative sum is checked after each attempt. For
                                        // example, with hp.now 30 and 20 damage per attempt, the
                                        // sum reaches 40 after the second attempt and the loop
                                        // stops. Later slots keep damageHP 0 and checkMiss -1.
                                        CDebug.Logx(CDEnum.DATASET, "現在のHP(" + defdat.def.hp.now + ")    ダメージ累計(" + defdat.damageHP.Sum() + ")  死亡確定なので試行回数の残りスルー");
                                        // Leaves only the attempt loop; the next defender is still
                                        // processed.
                                        break;
                                    }
                                }
                                // Added for every valid defender in this branch, even if it died
                                // on the first attempt.
                                atk.work.com.hitMembers += 1;
                            }
                        }

                        //状態異常が重複するので、一回目の行動が終わった段階でスキルの使用を終了させる
                        ret_set_0003.SetCount(0, null, true);
                        // Called after SetCount(0, null, true) on the same skill, so the returned
                        // skill is spent after this one action.
                        ret_set_0003.LockExecActive();
                    }

                    //不要な宣言等はステートのスキルを全部回し終わったらスキルのデータを削除、1ラウンド終わったら、状態異常のデータの削除、ここで不特定の媚術、特殊が重なるのは
                    //想定しない
                    //すべて終わんないと、状態異常が重複するし、アクティブの使用回数を減らせなかったりする

                    FunctionDataSet.Instance.battleCalcF.ClearWorkB0205(atk.DIVISION);

                    // Total landed attempts for this call across all defenders.
                    CDebug.Logx(CDEnum.DATASET, "今回のヒット回数は " + atk.work.com.hits);

                    //攻撃成功者の保持
                    if (toParty != null && toParty.Count > 0 && atk.work.com.hits > 0)
                    {
                        // The whole of toParty is appended whenever any attempt landed. AddRange
                        // does not skip parties already present, so repeated calls can list a
                        // party more than once.
                        atk.work.com.parA0000.AddRange(toParty);
                    }
                }
            }
            // Empty in every path.
            return returnStr;
        }
    }
    /// <summary>
    /// Critical skill. Like SA003 to SA007, it starts with count 1, has an empty SetCountProc, and
    /// only records its numbers on the acting unit.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SA002 : SkillBase
    {
        //クラスを継承する場合は、このセットアップは必須となる
        public override void setInfo()
        {
            //ベース必須
            id = "SA002";                                        //スキルＩＤ
            // Active0 is shared by SA002 through SA007.
            type = SkillBase.SkillType.Active0;                //スキルのタイプ	
            mode = SkillBase.SkillMode.Skill;                  //スキルのモード	
            name = "必殺";                                      //スキル名
            power = 0;                                          //威力
            hierarchy = Hierarchy;                              //スキルの性能一覧のディクショナリー値
            timing = SkillBase.SkillTiming.計算;                //スキルの発動がどのタイミングで随時使われるのか
            comment = "クリティカル確率及び威力上昇。【0～1000/－】クリティカル率上昇は50％上限。（性能値500相当）クリティカル威力上昇は100％上限。（性能値1000相当）";    //コメント
            // A single use; nothing in this class lowers it.
            count = 1;                         //発動回数の初期化
            dominion = -1;
            index = -1;
        }

        //カウント減算の方法
        public override void SetCountProc()
        {
        }

        //返値の説明（List<String>）
        //returnStr[0]　実行したスキルの実行前のスキルフルネーム
        //returnStr[1]　実行したスキルの実行後のスキルフルネーム
        //Stsel.cs参考
        public override List<string> execCalac()
        {
            // Never filled; returned empty.
            List<string> returnStr = new List<string>() { };

            // Same two guards as SA001; if either fails, nothing is written.
            if (execActive)
            {
                if (count > 0)
                {
                    // Unlike SA001, the unit from CheckFrom is checked for null before use.
                    UnitData use = CheckFrom();
                    if (use != null)
                    {
                        // Passes power and value as one two-element array, with the 2, 0 arguments
                        // and 加算 mode, into CalcSA002. The list is left for other code to read.
                        DataSetDef.SetList2Val(use.work.CalcSA002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
            }
            return returnStr;
        }
    }
    /// <summary>
    /// Sure-hit skill, built the same way as SA002 with its own list.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SA003 : SkillBase
    {
        //クラスを継承する場合は、このセットアップは必須となる
        public override void setInfo()
        {
            //ベース必須
            id = "SA003";                                        //スキルＩＤ
            // Same Active0 type and count of 1 as SA002.
            type = SkillBase.SkillType.Active0;                //スキルのタイプ	
            mode = SkillBase.SkillMode.Skill;                  //スキルのモード	
            name = "必中";                                      //スキル名
            power = 0;                                          //威力
            hierarchy = Hierarchy;                              //スキルの性能一覧のディクショナリー値
            timing = SkillBase.SkillTiming.計算;                //スキルの発動がどのタイミングで随時使われるのか
            comment = "100％必中攻撃（暗闇や相手の回避を無視する）【0/－】";    //コメント
            count = 1;                         //発動回数の初期化
            dominion = -1;
            index = -1;
        }

        //カウント減算の方法
        public override void SetCountProc()
        {
        }

        //返値の説明（List<String>）
        //returnStr[0]　実行したスキルの実行前のスキルフルネーム
        //returnStr[1]　実行したスキルの実行後のスキルフルネーム
        //Stsel.cs参考
        public override List<string> execCalac()
        {
            // Stays empty.
            List<string> returnStr = new List<string>() { };

            // Skipped entirely when the skill is not active.
            if (execActive)
            {
                if (count > 0)
                {
                    // A null unit means no write.
                    UnitData use = CheckFrom();
                    if (use != null)
                    {
                        // Same call shape as SA002, but the target list is CalcSA003.
                        DataSetDef.SetList2Val(use.work.CalcSA003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
            }
            return returnStr;
        }
    }
    /// <summary>
    /// Skill with a 1 to 9999 range in its comment text, using the same accumulate-only pattern.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SA004 : SkillBase
    {
        //クラスを継承する場合は、このセットアップは必須となる
        public override void setInfo()
        {
            //ベース必須
            id = "SA004";                                        //スキルＩＤ
            // Same setup fields as the other Active0 skills.
            type = SkillBase.SkillType.Active0;                //スキルのタイプ	
            mode = SkillBase.SkillMode.Skill;                  //スキルのモード	
            name = "堅守無視";                                      //スキル名
            power = 0;                                          //威力
            hierarchy = Hierarchy;                              //スキルの性能一覧のディクショナリー値
            timing = SkillBase.SkillTiming.計算;                //スキルの発動がどのタイミングで随時使われるのか
            comment = "対象の防御バフのダメージカットをスキル性能値％まで無視する。【1～9999/－】性能1000（100％）で完全な防御効果無視。ただし、相手も対策で1200（120％）とかいうこともあり。500の場合、750の相手には攻撃した場合残250（25％）カットになる";    //コメント
            count = 1;                         //発動回数の初期化
            dominion = -1;
            index = -1;
        }

        //カウント減算の方法
        public override void SetCountProc()
        {
        }

        //返値の説明（List<String>）
        //returnStr[0]　実行したスキルの実行前のスキルフルネーム
        //returnStr[1]　実行したスキルの実行後のスキルフルネーム
        //Stsel.cs参考
        public override List<string> execCalac()
        {
            // Stays empty.
            List<string> returnStr = new List<string>() { };

            // Same activity guard.
            if (execActive)
            {
                if (count > 0)
                {
                    // Null-checked before writing.
                    UnitData use = CheckFrom();
                    if (use != null)
                    {
                        // Writes into CalcSA004 with the same arguments as the other accumulate
                        // skills.
                        DataSetDef.SetList2Val(use.work.CalcSA004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
            }
            return returnStr;
        }
    }
    /// <summary>
    /// Ranged skill using the same accumulate pattern, tied to CalcSA005.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SA005 : SkillBase
    {
        //クラスを継承する場合は、このセットアップは必須となる
        public override void setInfo()
        {
            //ベース必須
            id = "SA005";                                        //スキルＩＤ
            // Active0 type, count 1.
            type = SkillBase.SkillType.Active0;                //スキルのタイプ	
            mode = SkillBase.SkillMode.Skill;                  //スキルのモード	
            name = "遠隔";                                      //スキル名
            power = 0;                                          //威力
            hierarchy = Hierarchy;                              //スキルの性能一覧のディクショナリー値
            timing = SkillBase.SkillTiming.計算;                //スキルの発動がどのタイミングで随時使われるのか
            comment = "飛行状態の影響を無視して攻撃できる【0/－】";    //コメント
            count = 1;                         //発動回数の初期化
            dominion = -1;
            index = -1;
        }

        //カウント減算の方法
        public override void SetCountProc()
        {
        }

        //返値の説明（List<String>）
        //returnStr[0]　実行したスキルの実行前のスキルフルネーム
        //returnStr[1]　実行したスキルの実行後のスキルフルネーム
        //Stsel.cs参考
        public override List<string> execCalac()
        {
            // Stays empty.
            List<string> returnStr = new List<string>() { };

            // Same activity guard.
            if (execActive)
            {
                if (count > 0)
                {
                    // Null-checked before writing.
                    UnitData use = CheckFrom();
                    if (use != null)
                    {
                        // Writes power and value into CalcSA005.
                        DataSetDef.SetList2Val(use.work.CalcSA005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
            }
            return returnStr;
        }
    }
    /// <summary>
    /// Detect skill using the same accumulate pattern, tied to CalcSA006.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SA006 : SkillBase
    {
        //クラスを継承する場合は、このセットアップは必須となる
        public override void setInfo()
        {
            //ベース必須
            id = "SA006";                                        //スキルＩＤ
            // Active0 type, count 1.
            type = SkillBase.SkillType.Active0;                //スキルのタイプ	
            mode = SkillBase.SkillMode.Skill;                  //スキルのモード	
            name = "看破";                                      //スキル名
            power = 0;                                          //威力
            hierarchy = Hierarchy;                              //スキルの性能一覧のディクショナリー値
            timing = SkillBase.SkillTiming.計算;                //スキルの発動がどのタイミングで随時使われるのか
            comment = "潜伏状態の影響を無視して攻撃できる【0/－】";    //コメント
            count = 1;                         //発動回数の初期化
            dominion = -1;
            index = -1;
        }

        //カウント減算の方法
        public override void SetCountProc()
        {
        }

        //返値の説明（List<String>）
        //returnStr[0]　実行したスキルの実行前のスキルフルネーム
        //returnStr[1]　実行したスキルの実行後のスキルフルネーム
        //Stsel.cs参考
        public override List<string> execCalac()
        {
            // Stays empty.
            List<string> returnStr = new List<string>() { };

            // Same activity guard.
            if (execActive)
            {
                if (count > 0)
                {
                    // Null-checked before writing.
                    UnitData use = CheckFrom();
                    if (use != null)
                    {
                        // Writes power and value into CalcSA006.
                        DataSetDef.SetList2Val(use.work.CalcSA006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
            }
            return returnStr;
        }
    }
    /// <summary>
    /// Last of the accumulate skills, tied to CalcSA007.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_SA007 : SkillBase
    {
        //クラスを継承する場合は、このセットアップは必須となる
        public override void setInfo()
        {
            //ベース必須
            id = "SA007";                                        //スキルＩＤ
            // Active0 type, count 1.
            type = SkillBase.SkillType.Active0;                //スキルのタイプ	
            mode = SkillBase.SkillMode.Skill;                  //スキルのモード	
            name = "予防無視";                                      //スキル名
            power = 0;                                          //威力
            hierarchy = Hierarchy;                              //スキルの性能一覧のディクショナリー値
            timing = SkillBase.SkillTiming.計算;                //スキルの発動がどのタイミングで随時使われるのか
            comment = "予防の効果を無視して状態異常を付与する【－/－】";    //コメント
            count = 1;                         //発動回数の初期化
            dominion = -1;
            index = -1;
        }

        //カウント減算の方法
        public override void SetCountProc()
        {
        }

        //返値の説明（List<String>）
        //returnStr[0]　実行したスキルの実行前のスキルフルネーム
        //returnStr[1]　実行したスキルの実行後のスキルフルネーム
        //Stsel.cs参考
        public override List<string> execCalac()
        {
            // Stays empty.
            List<string> returnStr = new List<string>() { };

            // Same activity guard.
            if (execActive)
            {
                if (count > 0)
                {
                    // Null-checked before writing.
                    UnitData use = CheckFrom();
                    if (use != null)
                    {
                        // Writes power and value into CalcSA007, with the same 2, 0 and 加算
                        // arguments as SA002 to SA006.
                        DataSetDef.SetList2Val(use.work.CalcSA007, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                    }
                }
            }
            return returnStr;
        }
    }
}
