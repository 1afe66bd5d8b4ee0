/*
 * Unit dataset list; GetUnit finds the entry whose index equals the unit's baseIndex.
 */
using UnityEngine;

namespace DataSet
{
    public class LDUnitDataSet : LDDataSetBase<LDUnitDataSet, UnitDataSet>
    {
        public UnitDataSet GetUnit(UnitData u)
        {
            return Find(a => a.index == u.baseIndex);
        }
    }
}
