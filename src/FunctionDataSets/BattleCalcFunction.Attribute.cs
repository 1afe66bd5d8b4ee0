/*
 * Computes attribute-based attack and defense values for one target entry of a battle command, and
 * drains B0000 shield counters. Both attribute methods take the attribute index from the
 * attacker's first unit's command, and they add nothing when that index is outside the attribute
 * table. SubB0000 changes the party's and units' counters in place.
 */
namespace FunctionDataSets
{
	public partial class BattleCalcFunction : FunctionDataSetBase
	{
		public int GetAttributePow(DataSet.BattleSkillWork.BTLCommand com, int effIndex, int defIndex)
		{
			DataSet.ActiveSkillData aSD = com.atk.units[0].work.com.asd;
			int num = 0;
			// The result is the skill's bonus plus the attacker's own value for that attribute.
			if (com.atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attri >= 0 && com.atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attri < DataSetDef.STR_ATTRIBUTE.Count)
			{
				num += aSD.datas.attribute[com.atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attri];
				num += com.atk.units[0].unitDatas.attribute[com.atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attri];
			}
			return num;
		}

		public int GetAttributeDef(DataSet.BattleSkillWork.BTLCommand com, int effIndex, int defIndex)
		{
			DataSet.DivisionData def = com.defDataList[effIndex].defData[defIndex].def;
			DataSet.PartyData pddef = com.pddef;
			int num = 0;
			if (com.atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attri >= 0 && com.atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attri < DataSetDef.STR_ATTRIBUTE.Count)
			{
				num += def.units[0].unitDatas.attribute[com.atk.units[0].work.com.defDataList[effIndex].defData[defIndex].attri];
			}
			// Values of 1000 or more are never reduced. Below that, any matching check cuts the
			// value to three quarters with integer division, so 401 becomes 300.
			if (num < 1000)
			{
				bool flag = false;
				if (_funcDS.skillsControlF.CheckC0503(pddef, def))
				{
					flag = true;
				}
				else if (com.defDataList[effIndex].defData[defIndex].attri == 0 && _funcDS.skillsControlF.CheckC0501(pddef, def))
				{
					flag = true;
				}
				else if (_funcDS.skillsControlF.CheckC0502(pddef, def) || _funcDS.skillsControlF.CheckC0503(pddef, def))
				{
					flag = true;
				}
				if (flag)
				{
					num = num * 3 / 4;
				}
			}
			return num;
		}

		public void SubB0000(DataSet.PartyData pd, DataSet.DivisionData dd, int val)
		{
			int num = val;
			// The party pool absorbs damage first. A pool that is used up, even exactly, loses its
			// B0000 skill.
			if (pd.work.CalcB0000[0] > 0)
			{
				if (pd.work.CalcB0000[0] > val)
				{
					pd.work.CalcB0000[0] -= val;
					num = 0;
				}
				else
				{
					num -= pd.work.CalcB0000[0];
					pd.work.CalcB0000[0] = 0;
					pd.skills.skills.Del("B0000");
				}
			}
			// Leftover damage passes through the units in order and skips null slots. For example,
			// a party pool of 30 and a val of 50 leave 20 for the units. Anything left after the
			// last unit is dropped.
			for (int i = 0; i < dd.units.Count; i++)
			{
				if (num == 0)
				{
					break;
				}
				if (dd.units[i] != null)
				{
					if (dd.units[i].work.CalcB0000[0] > num)
					{
						dd.units[i].work.CalcB0000[0] -= num;
						num = 0;
					}
					else
					{
						num -= dd.units[i].work.CalcB0000[0];
						dd.units[i].work.CalcB0000[0] = 0;
						dd.units[i].skills.skills.Del("B0000");
					}
				}
			}
		}
	}
}
