/*
 * Adds to the drop table a lookup returning every DropDataSet whose id appears in a given list.
 */
using System.Collections.Generic;

namespace DataSet
{
    public class LDDropDataSet : LDDataSetBase<LDDropDataSet, DropDataSet>
    {
        public List<DropDataSet> GetDropData(List<string> ids)
        {
            return this.FindAll(a => { return (ids.Find(b => { return b == a.id; }) != null); });
        }
    }
}
