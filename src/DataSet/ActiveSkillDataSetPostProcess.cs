/*
 * Runs after a CSV row has been decoded into an ActiveSkillDataSet, as the post step bound to the
 * "LDActiveSkillDataSet" key. When the skill has a name, it writes its first five effect entries
 * to the DATASET debug log. It then returns the same object without changing it.
 */
using DataSet;

namespace DataSet
{
    /// <summary>
    /// アクティブスキルPost処理
    /// </summary>
    [CsvPostDecoderEvent("LDActiveSkillDataSet")]
    public class ActiveSkillDataSetPostProcess : CsvPrePostProcessBass
    {
        /// <summary>
        /// obj must be an ActiveSkillDataSet; any other type makes dat null, and dat.name then
        /// throws NullReferenceException.
        /// </summary>
        public override object OnProcess(object obj)
        {
            ActiveSkillDataSet  dat = obj as ActiveSkillDataSet;

            if (!string.IsNullOrEmpty(dat.name))
            {
                CDebug.Logx(CDEnum.DATASET, "ActiveSkillDataSetPostProcess    OnProcess()");

                // The bound of 5 is fixed, so an effect list shorter than five entries throws
                // ArgumentOutOfRangeException here.
                for(int no = 0; no < 5; ++no)
                {
                    CDebug.Logx(CDEnum.DATASET, "********** effect " + no + " **********");
                    CDebug.Logx(CDEnum.DATASET, "effect[" + no + "].id = " + dat.effect[no].id);
                    CDebug.Logx(CDEnum.DATASET, "effect[" + no + "].name = " + dat.effect[no].name);
                    CDebug.Logx(CDEnum.DATASET, "effect[" + no + "].power = " + dat.effect[no].power);
                    CDebug.Logx(CDEnum.DATASET, "effect[" + no + "].accuracy = " + dat.effect[no].accuracy);
                    // Each effect's growth list must hold at least two entries, or this indexer
                    // throws.
                    CDebug.Logx(CDEnum.DATASET, "effect[" + no + "].growth[0] = " + dat.effect[no].growth[0]);
                    CDebug.Logx(CDEnum.DATASET, "effect[" + no + "].growth[1] = " + dat.effect[no].growth[1]);
                    CDebug.Logx(CDEnum.DATASET, "effect[" + no + "].powered = " + dat.effect[no].powered);
                    CDebug.Logx(CDEnum.DATASET, "effect[" + no + "].scope = " + dat.effect[no].scope);
                }
            }

            // Always returns the object it was given, so the decoded data passes through
            // untouched.
            return dat;
        }
    }
}
