/*
 * Defines a skill that lowers the gauge of whole parties. It collects PartyData targets without
 * duplicates, calls CalcGauge(0, -power) on each, then clears count and execActive so it fires
 * once per activation. Parties are taken directly from toParty when that list has entries.
 * Otherwise each unit from CheckTo is mapped to its party: the player party for PLAYER units, and
 * the enemy party at DIVISION.partyIndex for the rest.
 */
using System;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// SA013 奥義減衰
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_SA013 : SkillBase
    {
        public override void setInfo()
        {
            id = "SA013";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "奥義減衰";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "指定した陣営の奥義ゲージを減少させる【0～9999/－】1000が１ゲージ分";

            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void SetCountProc()
        {
            return;
        }

        public override List<string> execCalac()
        {
            List<string> work = new List<string>();
            if (execActive && 0 < count)
            {
                List<PartyData> tars = new List<PartyData>();
                if (null != toParty && 0 < toParty.Count)
                {
                    for (int i = 0; i < toParty.Count; i++)
                    {
                        if (null != toParty[i] && DataSetDef.NONINDEX < toParty[i].index)
                        {
                            // Duplicates are detected by PartyData.index, so two toParty entries
                            // with the same index are counted once.
                            if (null == tars.Find(item => item.index == toParty[i].index))
                            {
                                tars.Add(toParty[i]);
                            }
                        }
                    }
                } else {
                    var tar = CheckTo();
                    // With no unit targets, the caster from CheckFrom is used instead, so the
                    // gauge drop falls on the caster's own party.
                    if (0 == tar.Count)
                    {
                        tar = new List<UnitData>();
                        tar.Add(CheckFrom());
                    }
                    for (int i = 0; i < tar.Count; i++)
                    {
                        if (null != tar[i] && DataSetDef.NONINDEX < tar[i].index)
                        {
                            if (tar[i].PLAYER)
                            {
                                // For an enemy unit, dedup compares a listed party's index against
                                // the unit's DIVISION.partyIndex.
                                if (null == tars.Find(item => item.index == UserDataSet.Save.partys.player.index))
                                {
                                    tars.Add(UserDataSet.Save.partys.player);
                                }
                            } else if (tar[i].DIVISION.partyIndex < UserDataSet.Save.partys.enemy.Count) {
                                if (null == tars.Find(item => item.index == tar[i].DIVISION.partyIndex))
                                {
                                    tars.Add(UserDataSet.Save.partys.enemy[tar[i].DIVISION.partyIndex]);
                                }
                            }
                        }
                    }
                }
                for (int i = 0; i < tars.Count; i++)
                {
                    // For example, a power of 1500 calls CalcGauge(0, -1500) on each chosen party.
                    tars[i].CalcGauge(0, -power);
                }
                count = 0;
                execActive = false;
            }
            return work;
        }

    }
}
