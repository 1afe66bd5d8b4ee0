/*
 * Defines status-ailment skills with the timing 計算: C0101 to C0118, which all share the Last2
 * type, and C0201, which is Active4. Each setInfo fills fixed settings and resets power to 0, and
 * each SetCountProc passes value to SetCount. For C0101 to C0118, execCalac adds power to slot 0
 * of the affected unit's work array that shares the skill's id. C0201 instead writes {power,
 * value} through SetList2Val for the whole party or the CheckTo targets, and also adds power to a
 * debuff status object. Every execCalac returns an empty list.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
    /// <summary>
    /// Ailment skill whose effect is stored in CalcC0101[0] on unitFrom. Its comment text describes
    /// a burn resistance on a scale of 0 to 9999, where 1000 stands for +100%.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0101 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0101";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "燃焼";
            power = 0;
            hierarchy = Hierarchy;
            // Every ailment here uses the 計算 timing, unlike the ラウンド継続 buffs in the B-series
            // skills.
            timing = SkillBase.SkillTiming.計算;
            comment = "燃焼の状態異常に対して、耐性を持つ【0～9999/－】※1000で+100％相当";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Passes value as the duration to SetCount, the same as the B-series buffs.
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            // Adds nothing unless execActive is set and count is positive.
            if (execActive && count > 0) {
                // Adds power to the running total rather than assigning it. For example, power 500
                // applied twice leaves 1000 more in CalcC0101[0], which is +100% on the scale in
                // the comment text.
                unitFrom.work.CalcC0101[0] += power;
            }

            // Always empty; the effect exists only as the change to the work array.
            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0102[0]. Its comment text describes round-end damage from power
    /// and current HP, which goes on after battle.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0102 : SkillBase
    {
        public override void setInfo()
        {
            
            id = "C0102";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "毒気";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "ラウンド終了時に威力値×2＋現在HP×0.02の割合でダメージを受け続ける。戦闘終了後も効果は継続し、移動中は１歩でＨＰが最大値の1％ずつ減少する。移動中はＨＰが1未満にはならないが、戦闘中は0になると死亡する。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                // Like every C01xx skill, it writes only slot 0 of the array and adds power again
                // on each call while the gate passes.
                unitFrom.work.CalcC0102[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0103[0]. Its comment text describes damage based on maximum HP
    /// plus a higher chance of taking critical hits.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0103 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0103";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "裂傷";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "ラウンド終了時に威力値＋最大HP×0.02の割合でダメージを受け続けるけ、敵の攻撃がクリティカルとなる確率が上昇する。戦闘終了後も効果は継続し、移動中は１歩でＨＰが最大値の1％ずつ減少する。移動中はＨＰが1未満にはならないが、戦闘中は0になると死亡する。";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0103[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0104[0]. Its comment text describes a 50% chance of losing the
    /// action and a halved initiative.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0104 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0104";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "麻痺";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "50％の確率で行動がキャンセルされてしまう。行動イニシアチブ値が半減。効果中もコマンド入力可能";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0104[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0105[0]. Its comment text describes being unable to act or enter
    /// commands.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0105 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0105";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "気絶";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "行動不能となる。コマンド入力不可";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0105[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0106[0]. Its comment text describes a sleep that damage ends and
    /// that can turn into the C0107 state.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0106 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0106";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "睡眠";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "行動不能となる。ダメージを受けると解除される。被ダメージが25％増加。（最終乗算枠）ターンエンドを迎えると、スキル待機時間回復が発生しない。睡眠状態からさらに睡眠効果が成立すると50％の確率で昏睡状態に変化する";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0106[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0107[0]. Its comment text says it matches sleep, but passing
    /// rounds do not end it.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0107 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0107";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            // The name string ends with a tab character, and anything that reads name receives it
            // as part of the text.
            name = "昏睡\t";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "効果は睡眠と同等。昏睡状態になると解除か戦闘終了でないと効果が解除されない。(ラウンド経過で効果終了しない)";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0107[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0108[0]. Its comment text describes spell-type skills being
    /// locked.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0108 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0108";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "沈黙";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "魔法系スキル（スペル）が使用不能";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0108[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0109[0]. Its comment text describes physical arts being locked.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0109 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0109";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "凍結";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "物理系スキル（アーツ）が使用不能";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0109[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0110[0]. Its comment text describes every skill being locked while
    /// normal actions stay available.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0110 : SkillBase
    {
        public override void setInfo()
        {
            
            id = "C0110";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "停止";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "全てのスキルが使用不能。通常行動(攻撃/防御/アイテム)は可能";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
            // Logged after SetCount, so the count shown is the one SetCount produced from value,
            // alongside execActive at that moment.
            CDebug.Logx(CDEnum.DATASET,"C0110（停止）  SetCountProc()   value  = "+value.ToString()+"  count = "+count.ToString()+"    execActive = "+execActive.ToString());
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0110[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0111[0]. Its comment text describes random attack-or-guard choices
    /// and a second hit turning into the C0112 state.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0111 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0111";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "混乱";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "通常防御か通常攻撃の２択を乱数で選択。攻撃の場合、対象は敵味方含めてランダムで選択。混乱状態からさらに混乱効果が成立すると狂乱状態に変化する。効果中はコマンド入力不可";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0111[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0112[0]. Its comment text describes using random usable skills on
    /// random targets.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0112 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0112";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "狂乱";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "使用可能なスキルを、対象をランダムで選択して使用するようになる。効果中はコマンド入力不可";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0112[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0113[0]. Its comment text describes attack and support skills
    /// switching to the opposite side.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0113 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0113";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "魅了";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "目標を反転させる。攻撃スキルの場合は味方を目標に、回復支援スキルの場合は敵を目標に変更させる。ターゲットは完全ランダムで決定。行動が設定されていない場合は、乱数で使用可能スキルを選択する。効果中はコマンド入力不可";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0113[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0114[0]. Its comment text describes accuracy and evasion dropping
    /// by 50%.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0114 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0114";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "眩惑";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "ヒット判定の際の命中精度・回避精度が50％低下";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0114[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0115[0]. Its comment text describes a 25% physical miss chance and
    /// 10% more critical hits taken.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0115 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0115";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "暗闇";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "物理攻撃が25％外れる可能性が発生し、被クリティカル率10％上昇";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0115[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0116[0]. Its comment text describes revive and heal effects being
    /// blocked, lasting even through death.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0116 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0116";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "呪縛";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "蘇生/回復スキルが効かなくなる。自動蘇生が解除され、効果中は蘇生や回復系の効果は無効化される。死亡しても効果は解除されない";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0116[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0117[0]. Its comment text describes a countdown of power rounds
    /// that ends in death.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0117 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0117";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "告死";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "威力値ラウンドの告死を付与。ラウンド終了時にカウントダウンが行われ、効果が切れるとＨＰが０になり死亡する。(ダメージは０)";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                // power goes into the array the same way as for the other ailments, even though
                // the comment text reads it as a round count.
                unitFrom.work.CalcC0117[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// Stores its effect in CalcC0118[0]. Its comment text describes HP going to 0 without a damage
    /// value.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0118 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0118";
            type = SkillBase.SkillType.Last2;
            mode = SkillBase.SkillMode.Abnormal;
            name = "即死";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "ＨＰが０になり死亡する。(ダメージは０)";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            SetCount(value, null,true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0) {
                unitFrom.work.CalcC0118[0] += power;
            }

            return retString;
        }
    }
    /// <summary>
    /// HP-weakening skill. Unlike the C01xx ailments, it has a party branch and a target branch and
    /// also updates a debuff status object.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_C0201 : SkillBase
    {
        public override void setInfo()
        {
            id = "C0201";
            // Active4, where every C01xx ailment here is Last2.
            type = SkillBase.SkillType.Active4;
            mode = SkillBase.SkillMode.Abnormal;
            name = "ＨＰ弱体";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "ＨＰの最大値が威力値‰減少する（最大40％）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void SetCountProc()
        {
            // Passes value as the duration to SetCount, the same as the ailments above.
            SetCount(value, null, true);
        }
        public override List<string> execCalac()
        {
            // 戻り文字列　
            List<string> retString = new List<string>();

            if (execActive && count > 0)
            {
                // 使用範囲は味方全体
                if (toParty != null && toParty.Count > 0)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        // The party branch adds power through statusDebuffParty.AddHp. For
                        // example, power 200 writes {200, value} and adds 200 there on each
                        // member.
                        DataSetDef.SetList2Val(
                           toParty[i].work.CalcC0201, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                        // debuff_others
                        toParty[i].work.statusDebuffParty.AddHp(power);
                    }
                }
                // 使用範囲が対象一人
                else
                {
                    // Only reached when toParty is null or empty. A null or empty target list
                    // applies nothing.
                    List<DataSet.UnitData> targetList = CheckTo();
                    if (targetList != null && targetList.Count > 0)
                    {
                        for (int i = 0; i < targetList.Count; i++)
                        {
                            // The single-target branch adds power to statusDebuff rather than
                            // statusDebuffParty, so the two branches update different objects.
                            DataSetDef.SetList2Val(
                                targetList[i].work.CalcC0201, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                            // debuff
                            targetList[i].work.statusDebuff.AddHp(power);
                        }
                    }
                }
            }


            // Returned empty whether or not the debuff was applied.
            return retString;
        }
    }
}
