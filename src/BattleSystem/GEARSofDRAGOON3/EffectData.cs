/*
 * Static helpers for battle effects and equipment display. Particle prefabs go through a
 * process-wide cache keyed by name. Spawned effects get a sorting order and layer applied to the
 * root and every descendant, using the GetAll extension at the end. Other helpers map a
 * world-space target to a canvas position, build equipment prefix text and colour from the filled
 * stone sockets, and grade attribute and resist values into letter ranks. The only instance
 * members are the unit, effects and level lists and a coroutine that mounts an audio bundle, plays
 * a clip and unmounts it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
using CoreSystem.SoundManager;
using DataSet;

namespace BattleSystem.GEARSofDRAGOON3
{
	public class EffectData : MonoBehaviour
	{
        /// <summary>
        /// Shared by every caller for the life of the process. Entries are prefab assets matched by
        /// name, and nothing here removes them.
        /// </summary>
        public static List<GameObject> effectCache = new List<GameObject>();

        /// <summary>
        /// When particles are off in the saved battle options, it returns the EmptyEffect resource
        /// and skips the cache entirely. Otherwise a cached object whose name equals fn is
        /// returned. On a miss, the asset is loaded from the Particle folder and cached only if the
        /// load found it. A failed load returns null, is not cached, and is attempted again on the
        /// next call.
        /// </summary>
        public static GameObject CheckEffectCache(string fn) {
            if (!OptionSaveSet.Save.battleOption.particle) {
                return AssetLoad.Resource<GameObject>("EmptyEffect");
            }

            // List.Find returns null on a miss, and Unity's implicit bool conversion on GameObject
            // turns that into the hit flag.
            bool IsCache = effectCache.Find(a => { return a.name == fn; }) && true;
            Debug.Log("エフェクトキャッシュチェック：" + IsCache);
            if (IsCache) {
                // With several entries of the same name, the first one added is returned.
                return effectCache.Find(a => { return a.name == fn; });
            } else {
                var res = AssetLoad.Resource<GameObject>("Particle/" + fn);
                if (res != null) {
                    SetEffectCache(res);
                }
                return res;
            }
        }

        /// <summary>
        /// Adds obj only when that same object is not already held, so the same asset is never
        /// stored twice.
        /// </summary>
        private static void SetEffectCache(GameObject obj) {
            if (!effectCache.Find(a=> { return a == obj; })) {
                effectCache.Add(obj);
            }
        }

        /// <summary>
        /// Seven attribute labels, indexed 0 to 6.
        /// </summary>
        public static List<string> AttributeDamage = new List<string> { "斬突", "衝打", "竜撃", "火熱", "雷光", "水冷", "超常" };

        public List<Transform> unit;
		public List<GameObject> effects;
		/// <summary>
		/// Twelve entries with the pattern 2, 7, 12 repeated four times. Values set on the
		/// component in the scene replace this default.
		/// </summary>
		public List<int> level = new List<int>{2, 7, 12,2, 7, 12,2, 7, 12,2, 7, 12};

        /// <summary>
        /// Base sorting order for each slot: indices 0 to 2 give 51, and 3 and 4 give 26.
        /// LevelOrder throws ArgumentOutOfRangeException for any other index.
        /// </summary>
        private static List<int> order = new List<int> { 51, 51, 51, 26, 26 };
        public static int LevelOrder(int u)
        {
            return order[u];
        }

        /// <summary>
        /// Places the effect one below the slot base, for example slot 3 gives 26 - 1 = 25, so it
        /// sorts behind objects at the base order on the same layer.
        /// </summary>
        public static int SetSortingOrderMinus(int orderNumber, GameObject effects)
        {
            return SetSortingOrder(LevelOrder(orderNumber) - 1, effects, false);
        }

        /// <summary>
        /// One above the slot base, for example slot 0 gives 52.
        /// </summary>
        public static int SetSortingOrder(int orderNumber, GameObject effects)
        {
            return SetSortingOrder(LevelOrder(orderNumber) + 1, effects, false);
        }

        /// <summary>
        /// A positive standby is used directly as the order. Zero or a negative value falls back to
        /// the slot base plus one, so standby 40 yields 40, while standby -1 with slot 4 yields 27.
        /// </summary>
        public static int SetSortingOrder(int orderNumber, GameObject effects, int standby = -1)
        {
            return SetSortingOrder(standby > 0 ? standby : LevelOrder(orderNumber) + 1, effects, false);
        }
        /// <summary>
        /// Writes orderNumber and the enemy sorting layer to the renderer of the root and of each
        /// descendant found by GetAll. Objects lacking either a ParticleSystem or a Renderer are
        /// skipped. When setLayerUI is set, descendants move to the UI layer but the root keeps its
        /// layer. The applied order is returned to the caller.
        /// </summary>
        public static int SetSortingOrder(int orderNumber, GameObject effects, bool setLayerUI = false)
        {
            if (effects.GetComponent<ParticleSystem>() && effects.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>()) {
                effects.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>().sortingOrder = orderNumber;
                effects.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>().sortingLayerName = "enemy";
            }

            foreach (var child in effects.GetAll()) {
                if (child.GetComponent<ParticleSystem>() && child.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>()) {
                    child.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>().sortingOrder = orderNumber;
                    child.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>().sortingLayerName = "enemy";
                }
                if (setLayerUI) {
                    child.layer = LayerMask.NameToLayer("UI");
                }
            }

            return orderNumber;
        }

        // 3D座標を2D座標へ変換
        public static void CoordinateTransformation(GameObject obj, GameObject canvas, Transform target, Vector2 offset, Camera camera)
        {
            // Viewport coordinates run from 0 to 1 starting at the bottom-left. Scaling by the
            // canvas sizeDelta and subtracting half of it gives a position measured from the
            // canvas centre. For example, canvas 1920x1080, viewport (0.75, 0.5) and offset (0,
            // 40) give (1440 - 960, 540 - 540 + 40) = (480, 40).
            Vector2 pos = camera.WorldToViewportPoint(target.position);
            RectTransform CanvasRect = canvas.GetComponent<RectTransform>();
            Vector2 WorldObject_ScreenPosition = new Vector2(
                ((pos.x * CanvasRect.sizeDelta.x) - (CanvasRect.sizeDelta.x * 0.5f)) + offset.x,
                ((pos.y * CanvasRect.sizeDelta.y) - (CanvasRect.sizeDelta.y * 0.5f)) + offset.y);
            Debug.Log("　　└─>" + target.gameObject.name + ".座標変換後：" + WorldObject_ScreenPosition);
            Debug.Log("offset=" + offset);
            obj.GetComponent<RectTransform>().anchoredPosition = WorldObject_ScreenPosition;
        }        

        public static void SetEquipmentSuffix(UnitData ud)
        {
            ud.suffix = SetEquipmentInStoneNames(ud);
        }

        /// <summary>
        /// Compares socket entries in order to pick a prefix. All four equal gives the stone plus
        /// 神の, the first three equal gives 帝の, and the first two equal gives 双 plus the stone plus
        /// の. Two different filled stones are joined before の, and a single stone gets only の. For
        /// example, ["X", "X", "Y", ""] yields 双Xの. socketInfo needs at least two entries, and four
        /// when the first three match.
        /// </summary>
        public static string SetEquipmentInStoneNames(UnitData ud)
        {
            // Tested first so empty sockets never reach the equality checks; four empty entries
            // would otherwise produce the 神 prefix.
            if (ud.socketInfo[0].IsEmpty()) {
                return DataSetDef.NULL;
            }
            if (ud.socketInfo[0] == ud.socketInfo[1] &&
                ud.socketInfo[1] == ud.socketInfo[2] &&
                ud.socketInfo[2] == ud.socketInfo[3]) {
                    return ud.socketInfo[0] + "神の";
            } else if (ud.socketInfo[0] == ud.socketInfo[1] && ud.socketInfo[1] == ud.socketInfo[2]) {
                    return ud.socketInfo[0] + "帝の";
            } else if (ud.socketInfo[0] == ud.socketInfo[1]) {
                    return "双" + ud.socketInfo[0] + "の";
            } else if (ud.socketInfo[0] != ud.socketInfo[1] && !ud.socketInfo[0].IsEmpty() && !ud.socketInfo[1].IsEmpty()) {
                    return ud.socketInfo[0] + ud.socketInfo[1] + "の";
            } else if (!ud.socketInfo[0].IsEmpty() && ud.socketInfo[1].IsEmpty()) {
                    return ud.socketInfo[0] + "の";
            }
            return DataSetDef.NULL;
        }

        /// <summary>
        /// Grades the item by how many socket entries are not the empty string. An item with socket
        /// 0 or below stays white. Otherwise the grades are: 0 filled gives #00ffff, 1–2 give
        /// #9090ff, 3–4 give #ffff55, 5–6 give #44ff44, 7–8 give #ff4444, and 9 or more give
        /// #ff44ff. For example, five filled entries produce #44ff44.
        /// </summary>
        public static Color GetEquipmentColorCode(UnitData ud)
        {
            string colorString = "#ffffff";
            Color color = Color.white;
            int ms = 0;
            if (ud.socket == 0 || ud.unitDatas.type != "装備") {
                colorString = "#ffffff";
            }
            if (0 < ud.socket) {
                for (int s = 0; s < ud.socketInfo.Count; s++) {
                    // Only an exact empty string counts as free; a null entry is counted as
                    // filled.
                    if (ud.socketInfo[s] != "") {
                        ms++;
                    }
                }
                if (ms==0) {
                    colorString = "#00ffff";
                }
                if (0 < ms && ms < 3) {
                    colorString = "#9090ff";
                }
                if (2 < ms && ms < 5) {
                    colorString = "#ffff55";
                }
                if (4 < ms && ms < 7) {
                    colorString = "#44ff44";
                }
                if (6 < ms && ms < 9) {
                    colorString = "#ff4444";
                }
                if (8 < ms) {
                    colorString = "#ff44ff";
                }
            }
            // The parsed colour replaces the white starting value.
            ColorUtility.TryParseHtmlString(colorString, out color);
            return color;
        }

        public static string ConvertPassive2ActiveID(string id)
        {
            return id;
        }

        /// <summary>
        /// Runs PlaySound as a coroutine on this component, so it requires an active instance.
        /// </summary>
        public void PlaySoundRapper(string file)
        {
            StartCoroutine(PlaySound(file));
        }
        /// <summary>
        /// The clip is requested only after the bundle mount yields, and the unmount follows
        /// immediately after the play call.
        /// </summary>
        IEnumerator PlaySound(string file)
        {
            yield return AssetLoad.AssetBundleMount("effectaudio/" + file);
            SoundManager5.Instance.PlaySound("", file);
            AssetLoad.AssetBundleUnMount(file);
        }

        /// <summary>
        /// Float表記にした色を取得する
        /// </summary>
        public static Color GetColorFloat(float r, float g, float b)
        {
            // Divides by 255 to map 0–255 channels into Unity's 0–1 range, for example (255, 128,
            // 0) gives about (1, 0.502, 0). Alpha is 1.
            return new Color(r/255, g/255, b/255);
        }

        public static bool GetDorpFlame(UnitData ud)
        {
            // True when the item has five or more sockets.
            return 5 <= ud.socket;
        }

        /// <summary>
        /// Maps IDs to icon sprite names; several IDs map to an empty string.
        /// </summary>
        public static Dictionary<string, string> icons = new Dictionary<string, string>()
        {
            {"B0000","icon_status_64_61"},
            {"B0101",""},
            {"B0102","icon_0015"},
            {"B0103","icon_status_64_33"},//潜り
        {"B0104","icon_0016"},//釣り
        {"B0105","icon_0306"},//錬金
        {"B0106","icon_0119"},//練成
        {"B0107","icon_0031"},//開墾
        {"B0108","icon_0028"},//炎
        {"B0109","icon_0026"},//氷
        {"B0110","icon_0027"},//雷
        {"B0111","icon_0017"},//発掘
        {"B0201","icon_0009"},//ヤッちゃんロボ
        {"B0202","icon_0308"},//回スキル
        {"B0203","icon_0017"},//発屈
        {"B0204","icon_status_64_34"},//工房
        {"B0205","icon_0020"},//武器
        {"B0206","工房"},
        {"B0207","icon_0403"},
        {"B0301","icon_0019"},
        {"B0302","icon_0010"},
        {"B0401","icon_0018"},
        {"B0402","icon_0025"},
        {"B0403","icon_0024"},
        {"B0404","icon_0023"},
        {"B0501","icon_0022"},
        {"B0502","icon_0029"},
        {"B0601","icon_0035"},
        {"B0602","icon_0034"},
        {"B0603","icon_status_64_67"},
        {"B0701","icon_0404"},
        {"B0702","icon_status_64_35"},
        {"B0801","icon_status_64_6"},
        {"B0802","icon_status_64_7"},
        {"B0803","icon_status_64_8"},
        {"B0804","icon_status_64_9"},
        {"B0805","icon_status_64_10"},
        {"B0806","icon_status_64_11"},
        {"B0807","icon_status_64_12"},
        {"B0808","icon_status_64_13"},
        {"B0901","icon_0000"},//腐海
        {"B0902","icon_0001"},//雪原
        {"B0903","icon_0002"},//渓谷
        {"B0904","icon_0003"},//火山
        {"B0905","icon_0004"},//雷山
        {"B0906","icon_0005"},//海原
        {"B0907","icon_0007"},//外宇宙
        {"B0908","" },
        {"B0909","" },
        {"B1001","icon_9000"},
        {"B1002","icon_9001"},
        {"B1003","icon_9002"},
        {"B1004","icon_9003"},
        {"B1005","icon_9004"},
        {"B1006","icon_9005"},
        {"B1007","icon_9006"},
        {"B1008","" },
        {"B1009","" },
        {"B1101","icon_8000"},
        {"B1102","icon_0310"},
        {"B1201","icon_0033"},
        {"B1202","icon_0033"},
        {"B1203","" },
        {"B1204","icon_8002"},
        {"B1205","icon_8061"},
        {"B1206","icon_0013"},
        {"C0101","icon_0103"},
        {"C0102","icon_0101"},
        {"C0103","icon_0102"},
        {"C0104","icon_0104"},
        {"C0105","icon_status_64_18"},
        {"C0106","icon_0108"},
        {"C0107","icon_status_64_19"},
        {"C0108","icon_0106"},
        {"C0109","icon_0105"},
        {"C0110","icon_0030"},
        {"C0111","icon_0107"},
        {"C0112","icon_status_64_17"},
        {"C0113","icon_status_64_16"},
        {"C0114","icon_0100"},
        {"C0115","icon_status_64_20"},
        {"C0116","icon_0110"},
        {"C0117","icon_0313" },
        {"C0118","icon_0109"},
        {"C0201","icon_status_64_6"},
        {"C0202","icon_status_64_7"},
        {"C0203","icon_status_64_8"},
        {"C0204","icon_status_64_9"},
        {"C0205","icon_status_64_10"},
        {"C0206","icon_status_64_11"},
        {"C0207","icon_status_64_12"},
        {"C0208","icon_status_64_13"},
        {"C0301","icon_status_64_32"},
        {"C0302","icon_0402"},
        {"C0401","icon_8101"},
        {"C0402","icon_0014"},
        {"C0501","icon_8101"},
        {"C0502","icon_0014"},
        {"C0503","icon_0016"},
        {"C0601","icon_0003"},
        {"C0602","icon_0004"},
        {"C0603","icon_0005"},
        {"C0604","icon_0007"},
        {"C0605","" },
        {"C0606","" },
        {"C0701","icon_0033"},
        {"C0702","icon_status_64_21"},
        {"C0703","icon_0406"},
        {"C0704","icon_status_64_37"},
        {"C0705","icon_0311"},
        {"C0706","icon_status_64_15"},
        {"C0707","icon_status_64_14"},
};

        public static List<string> hideIconID0 = new List<string>();

        /// <summary>
        /// A List lookup scans linearly, and a repeated ID does not change a Contains result.
        /// </summary>
        public static List<string> hideIconID1 = new List<string>()
        {
            // 潜り出現モンスター
            "A0000", "A0101", "A0102", "A0201", "A0202", "A0301",
            "A0302", "A0303", "A0304", "A0305", "A0401", "A0402",
            "A0403", "A0404", "A0501", "A0502", "A0503", "A0504",
            "A0505", "A0506", "A0507", "A0508", "A0509", "A0510",
            "A0511", "A0511", "A0601", "A0701", "A0702", "A0801",
            "A0802", "A0901", "A0902", "A0903", "A0904", "A1001",
            "A1002", "B0102", "B0908", "B0909", "B1008", "B1009",
            "B1203", "C0118",
            // アクセサリ、装飾品
            "D0101", "D0102", "D0201", "D0202", "D0301", "D0302",
            "D0401", "D0402",
            // 制御魔石
            "E0000", "E0101", "E0102", "E0201", "E0202", "E0203", "E0204",
            // 備品
            "F0001", "F0011", "F0101", "F0102", "F0103", "F0104",
            "F0105", "F0106", "F0107", "F0108", "F0109",
            "F0201", "F0301", "F0401", "F0402", "F0501", "F0502",
            "F0601", "F0602", "F0701", "F0702", "F0703", "F0704",
            "F0705", "F0801", "F0802", "F0901", "F0902", "F0903",
            "F0904", "F0905", "F1001", "F1002", "F1003", "F1004",
            "F1005", "F1101", "F1102", "F1201", "F1202", "F1203",
            "F1301", "F1302", "F1401", "F1402", "F1403", "F1404",
            "F1405", "F1501", "F1502", "F1601", "F1602", "F1603",
            "F1604", "F1605", "F1606", "F1607", "F1608", "F1609",
            "F1610", "F1611", "F1612", "F1701", "F1702", "F1703",
            "F1704", "F1705", "F1706", "F1707", "F1801", "F1802",
            "F1803", "F1804", "F1805", "F1806", "F1807", "F1901",
            "F1902", "F2001", "F2002", "F2003", "F2004", "F2005",
            "F2006", "F2007", "F2008", "F2009", "F2010", "F2011",
            "F2012", "F2013", "F2101", "F2102", "F2103", "F2104",
            "F2105", "F2106", "F2107",
        };

        /// <summary>
        /// Thresholds are checked from lowest to highest, so the last one passed wins. -500 or
        /// below gives 0, up to -150 gives 1, up to 100 gives 2, then above 100 gives 3, above 300
        /// gives 4, above 500 gives 5, above 700 gives 6, and above 999 gives 7. For example, 320
        /// passes 300 but not 500, so the rank is 4 (A). n only selects the label for the log.
        /// </summary>
        public static int GetAttributeRankIconNumber(int val, int n)
        {
            var result = 0;
            if (val > -500) result = 1;
            if (val > -150) result = 2;
            if (val > 100) result = 3;
            if (val > 300) result = 4;
            if (val > 500) result = 5;
            if (val > 700) result = 6;
            if (val > 999) result = 7;
            CDebug.Logx(CDEnum.BTL, $"　-> 属性耐性ランク[{DataSetDef.STR_ATTRIBUTE[n]}属性値：{val}] 取得ランク：{GetRankTsring(result)} ({result})");
            return result;
        }

        /// <summary>
        /// Same pattern with inclusive bounds: below 100 gives 0, then 100, 200, 400, 600, 800, 900
        /// and 1000 give ranks 1 to 7. For example, 650 gives 4 (A).
        /// </summary>
        public static int GetResistRankIconNumber(int val, int n)
        {
            var result = 0;
            if (val >= 100) result = 1;
            if (val >= 200) result = 2;
            if (val >= 400) result = 3;
            if (val >= 600) result = 4;
            if (val >= 800) result = 5;
            if (val >= 900) result = 6;
            if (val >= 1000) result = 7;
            CDebug.Logx(CDEnum.BTL, $"　-> 異常耐性ランク[{DataSetDef.STR_RESIST[n]}耐性値：{val}] 取得ランク：{GetRankTsring(result)} ({result})");
            return result;
        }

        /// <summary>
        /// Letter grades E, D, C, B, A, A+, S and S+ for ranks 0 to 7. Any other value returns Out
        /// Of Range.
        /// </summary>
        public static string GetRankTsring(int r)
        {
            var result = "";
            switch (r) {
                case 0:
                    result = "E";
                    break;
                case 1:
                    result = "D";
                    break;
                case 2:
                    result = "C";
                    break;
                case 3:
                    result = "B";
                    break;
                case 4:
                    result = "A";
                    break;
                case 5:
                    result = "A+";
                    break;
                case 6:
                    result = "S";
                    break;
                case 7:
                    result = "S+";
                    break;
                default:
                    result = "Out Of Range";
                    break;
            }
            return result;
        }
    }

    public static class GetAllChildren
        {
            /// <summary>
            /// Collects descendants depth-first, each parent before its children; obj itself is not
            /// included.
            /// </summary>
            public static List<GameObject> GetAll(this GameObject obj)
            {
                List<GameObject> allChildren = new List<GameObject>();
                GetChildren(obj, ref allChildren);
                return allChildren;
            }

            public static void GetChildren(GameObject obj, ref List<GameObject> allChildren)
            {
                // Iterating a Transform yields only its direct children, and the recursion on each
                // child reaches the deeper levels.
                var children = obj.GetComponentInChildren<Transform>();
                // Objects with no children end the recursion.
                if (children.childCount == 0) return;
                foreach (Transform child in children) {
                    allChildren.Add(child.gameObject);
                    GetChildren(child.gameObject, ref allChildren);
                }
            }
        }
}
