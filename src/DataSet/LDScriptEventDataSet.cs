/*
 * Closes the generic LDDataSetBase over itself and ScriptEventDataSet, and adds no members of its
 * own.
 */
namespace DataSet {
	public class LDScriptEventDataSet : LDDataSetBase<LDScriptEventDataSet, ScriptEventDataSet> 
    {}
}
