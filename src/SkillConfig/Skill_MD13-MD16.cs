/*
 * Defines four passive skills that are set up the same way and differ only in what they write into
 * a target unit's work data. setInfo fills each skill's identity fields: ID, type, mode, name,
 * timing, description and starting count. When execCalac runs, it first checks execActive and
 * count, then calls CheckTarget and changes only the first unit returned. MD13 adds to a CalcMD13
 * slot, while MD14 and MD15 each add to slot 0 and overwrite slot 1 of their own array. MD16 only
 * calls CheckTarget, and every execCalac returns an empty list.
 */
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// Status passive whose whole effect is one increment to CalcMD13[0] on the first target each
    /// time execCalac passes its checks.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_MD13 : SkillBase
    {
        //クラスを継承する場合は、このセットアップは必須となる
        public override void setInfo()
        {
            //必須
            id = "MD13";                                        //スキルＩＤ
            type = SkillBase.SkillType.Passive0;                //スキルのタイプ	
            mode = SkillBase.SkillMode.Status;                  //スキルのモード	
            name = "倍加";                                      //スキル名
            power = 0;                                          //威力
            hierarchy = Hierarchy;                              //スキルの性能一覧のディクショナリー値
            timing = SkillBase.SkillTiming.計算;                //スキルの発動がどのタイミングで随時使われるのか
            comment = "倍加以外の魔石効果が+100%";              //コメント
            // The count starts at MAXCOUNT, and the empty SetCountProc below never lowers it, so
            // nothing in this class changes the result of the count > 0 check.
            count = SkillBase.MAXCOUNT;                         //発動回数の初期化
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
            // No entries are ever added, so a caller that reads returnStr[0] or returnStr[1] gets
            // nothing back from this skill.
            List<string> returnStr = new List<string>() { };

            // Both execActive and a positive count must hold before CheckTarget is called;
            // otherwise the unit data is left untouched.
            if (execActive)
            {
                if (count > 0)
                {
                    //このスキルは永続パッシブなので、

                    //性能の発動
                    List<UnitData> checkTarget = CheckTarget();
                    // If the list is empty, nothing happens. If it holds several units, only the
                    // first one is changed.
                    if (checkTarget.Count > 0)
                    {
                        // Because this uses +=, each run stacks. For example, two runs in one pass
                        // raise CalcMD13[0] by twice ADD_BATTLESKILLWORK_MD13.
                        checkTarget[0].work.CalcMD13[0] += DataSetDef.ADD_BATTLESKILLWORK_MD13;
                    }
                }
            }
            return returnStr;
        }
    }
    /// <summary>
    /// Same gating as MD13, but it writes two slots of CalcMD14 on the first target.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_MD14 : SkillBase
    {
        //クラスを継承する場合は、このセットアップは必須となる
        public override void setInfo()
        {
            //必須
            id = "MD14";                                        //スキルＩＤ
            type = SkillBase.SkillType.Passive0;                //スキルのタイプ	
            mode = SkillBase.SkillMode.Status;                  //スキルのモード	
            name = "命脈";                                      //スキル名
            power = 0;                                          //威力
            hierarchy = Hierarchy;                              //スキルの性能一覧のディクショナリー値
            timing = SkillBase.SkillTiming.計算;                //スキルの発動がどのタイミングで随時使われるのか
            comment = "ラウンド終了後、HPが最大値の１%×個数+3回復";              //コメント
            count = SkillBase.MAXCOUNT;                         //発動回数の初期化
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
            List<string> returnStr = new List<string>() { };

            if (execActive)
            {
                if (count > 0)
                {
                    //このスキルは永続パッシブなので、

                    //性能の発動
                    List<UnitData> checkTarget = CheckTarget();
                    if (checkTarget.Count > 0)
                    {
                        // Slot 0 accumulates, so its total grows by one ADD_BATTLESKILLWORK_MD14
                        // for each run.
                        checkTarget[0].work.CalcMD14[0] += DataSetDef.ADD_BATTLESKILLWORK_MD14;
                        // Slot 1 is assigned rather than added to, so it holds
                        // ADD_BATTLESKILLWORK_MD14_2 however many times this runs.
                        checkTarget[0].work.CalcMD14[1] = DataSetDef.ADD_BATTLESKILLWORK_MD14_2;
                    }
                }
            }
            return returnStr;
        }
    }
    /// <summary>
    /// Follows the same pattern as MD14, applied to the CalcMD15 array instead.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_MD15 : SkillBase
    {
        //クラスを継承する場合は、このセットアップは必須となる
        public override void setInfo()
        {
            //必須
            id = "MD15";                                        //スキルＩＤ
            type = SkillBase.SkillType.Passive0;                //スキルのタイプ	
            mode = SkillBase.SkillMode.Status;                  //スキルのモード	
            name = "無尽";                                      //スキル名
            power = 0;                                          //威力
            hierarchy = Hierarchy;                              //スキルの性能一覧のディクショナリー値
            timing = SkillBase.SkillTiming.計算;                //スキルの発動がどのタイミングで随時使われるのか
            comment = "ラウンド終了後、MPが最大値の0.5%×個数+1回復";              //コメント
            count = SkillBase.MAXCOUNT;                         //発動回数の初期化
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
            List<string> returnStr = new List<string>() { };

            if (execActive)
            {
                if (count > 0)
                {
                    //このスキルは永続パッシブなので、

                    //性能の発動
                    List<UnitData> checkTarget = CheckTarget();
                    if (checkTarget.Count > 0)
                    {
                        // Adds one ADD_BATTLESKILLWORK_MD15 per run, so the total in slot 0 grows
                        // with the number of runs.
                        checkTarget[0].work.CalcMD15[0] += DataSetDef.ADD_BATTLESKILLWORK_MD15;
                        // Overwritten on each run, so slot 1 keeps the same constant no matter how
                        // often this executes.
                        checkTarget[0].work.CalcMD15[1] = DataSetDef.ADD_BATTLESKILLWORK_MD15_2;
                    }
                }
            }
            return returnStr;
        }
    }
    /// <summary>
    /// Shares the setup and gating of the other three, but writes to no Calc array.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_MD16 : SkillBase
    {
        //クラスを継承する場合は、このセットアップは必須となる
        public override void setInfo()
        {
            //必須
            id = "MD16";                                        //スキルＩＤ
            type = SkillBase.SkillType.Passive0;                //スキルのタイプ	
            mode = SkillBase.SkillMode.Status;                  //スキルのモード	
            name = "分解";                                      //スキル名
            power = 0;                                          //威力
            hierarchy = Hierarchy;                              //スキルの性能一覧のディクショナリー値
            timing = SkillBase.SkillTiming.計算;                //スキルの発動がどのタイミングで随時使われるのか
            comment = "装備に付与されている魔石を全て取り出すことができる特殊魔石。該当魔石を消費して、魔石をインベントリに移す事ができる。外された装備は、スロットが空いている状態となる。";              //コメント
            count = SkillBase.MAXCOUNT;                         //発動回数の初期化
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
            List<string> returnStr = new List<string>() { };

            if (execActive)
            {
                // Only CheckTarget is called here, and the list it returns is not read, so any
                // effect this skill has during execCalac comes from CheckTarget itself.
                if (count > 0)
                {
                    //このスキルは永続パッシブなので、

                    //性能の発動
                    CheckTarget();
                }
            }
            // Returns the empty list whether or not the checks passed.
            return returnStr;
        }
    }
}
