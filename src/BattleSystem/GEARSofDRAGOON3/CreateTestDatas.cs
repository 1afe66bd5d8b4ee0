/*
 * Builds placeholder battle data for testing: colour-tagged signed modifier strings, randomly
 * varied stat lists, slices of skill indices taken from a DivisionData's pallets, and filled-in
 * skill text. Every method is static and stands alone, so they can be called in any order. The
 * only shared state is the read-only lists.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;


namespace BattleSystem.GEARSofDRAGOON3
{
    public class CreateTestDatas : MonoBehaviour
    {
        /// <summary>
        /// Indexed by the c argument of CreateSkillData, so c must be 0 to 11.
        /// </summary>
        public static readonly List<string> skillNnameList = new()
        {
            "Amalgam Edge",
            "Etheric Edge",
            "Task Edge",
            "Adamant Edge",
            "Blade Shot",
            "Sword Buster",
            "Shield Buster",
            "Spinning Shot",
            "Needle Shot",
            "Change Rebellio",
            "Change Armored Rebellio",
            "Release Metamorphosis"
        };

        public static readonly List<int> skillIndex = new()
        {
            13, 14, 15
        };

        public static readonly List<int> metamorSkillIndex = new()
        {
            1, 2
        };

        public static string CreateRandomDummyParameterAdds(int min = 0, int max = 0)
        {
            string s = "";
            if (min == 0 && max == 0)
            {
                if (Random.Range(0, 4) == 0)
                {
                    min = Random.Range(0, 0);
                }
                if (Random.Range(0, 4) == 0)
                {
                    max = Random.Range(0, 0);
                }
            }
            // Swaps the bounds so that Random.Range gets min <= max.
            if (min > max)
            {
                int t = max;
                int t1 = min;
                min = t;
                max = t1;
            }

            // The integer Random.Range excludes max, so n falls in [min, max-1].
            int n = Random.Range(min, max);
            if (n < 0)
            {
                // In the format, the third section is empty, so zero would print as nothing. The
                // ",4" right-aligns the number to four characters, e.g. -5 becomes "  -5" inside
                // the red tag. When n is 0, neither branch runs and the method returns an empty
                // string.
                s = $"<color=#FF0000>{n.ToString("+#;-#;"),4}</color>";
            }
            else if (n > 0)
            {
                s = $"<color=#0088AA>{n.ToString("+#;-#;"),4}</color>";
            }
            return s;
        }

        public static List<int> CreateRandomDummyParameters(List<int> basis, int rnd = 999, int max = 9999)
        {
            List<int> r = new();
            for (int i = 0; i < basis.Count; i++)
            {
                // Adds two draws from [-100, rnd-1] to each base value. For example, a base of 50
                // with two draws of -100 gives -150, which the clamp raises to 10.
                var n = basis[i] + Random.Range(-100, rnd) + Random.Range(-100, rnd);
                n = Mathf.Clamp(n, 10, max);
                r.Add(n);
            }
            return r;
        }

        public static List<int> TestGetCreateSkillIndex(DivisionData dd)
        {
            List<int> skillIndexs = new();

            // current 0 reads pallet[0..9], 1 reads pallet[10..19], and any other value reads
            // pallet[20..29]. The pallet must hold at least that many entries.
            int i = dd.current == 0 ? 0 : dd.current == 1 ? 10 : 20;

            for (int end = i + 10; i < end; i++)
            {
                skillIndexs.Add(dd.pallet[i]);
            }

            return skillIndexs;
        }
        public static List<int> TestGetCreateMetamorIndex(DivisionData dd)
        {
            List<int> skillIndexs = new();

            // Copies the first three entries of pallet2.
            for (int i = 0; i < 3; i++)
            {
                skillIndexs.Add(dd.pallet2[i]);
            }

            return skillIndexs;
        }



        public static ActiveSkillData CreateSkillData(ActiveSkillData skillData, int lv, int c)
        {
            ActiveSkillData d = skillData;
            skillData.datas.name = skillNnameList[c];
            skillData.level = lv;
            // The doubled braces come out as single literal braces, so the stored text keeps
            // placeholders such as {0:P}.
            skillData.datas.comment = $"Single attack [{{0:P}}{{i}}]:\nAttack power is increased by {{1:P%10}}%.({{1:A}}R)";
            skillData.datas.flavor = "Basic Attack. A blade of fluid metal, cutting.";
            return d;
        }

        public static ActiveSkillData CreateBasicCommandData(ActiveSkillData skillData, int lv, string type)
        {
            ActiveSkillData d = skillData;
            // The comparison is exact and case-sensitive. Any other string, including null,
            // produces the defence command.
            if (type == "Atk")
            {
                skillData.datas.name = "Basic Attack";
                skillData.level = lv;
                skillData.datas.comment = $"Basic attack [{{0:P}}{{i}}]:\nAttack power is increased by {{1:P%10}}%.({{1:A}}R)";
                skillData.datas.flavor = "Basic Attack. A blade of fluid metal, cutting.";
            }
            else
            {
                skillData.datas.name = "Basic Defence";
                skillData.level = lv;
                skillData.datas.comment = $"Firm effect on the activator [{{0:P%10}}%] [{{0:A}} R]:\nActivation speed +50. Cuts damage taken. Reload Effect {{1:P}}";
                skillData.datas.flavor = "Basic Defence. Basic actions to defend against enemy attacks.";

            }
            return d;
        }
    }
}
