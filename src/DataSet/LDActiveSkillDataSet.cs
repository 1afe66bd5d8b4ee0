/*
 * Master active-skill table: a list of ActiveSkillDataSet rows exposed through a static Instance.
 */
namespace DataSet {
    public class LDActiveSkillDataSet : LDDataSetBase<LDActiveSkillDataSet, ActiveSkillDataSet> {
    }
}
