/*
 * Applies an inventory item or a skill, chosen by id string, to the player's divisions and then
 * plays a sound. OnExecUsed and OnExecSkillUsed look up divisions in _user.divisions under
 * DataSetDef.PLYER_DOMINION and pass them to itemDataF.ExecItem or ExecSkill. Each handled case
 * then calls partyDataF.HealHP on the target and PlayEffect with a sound index chosen per id. Two
 * items also overwrite Save.mapData.encountPar, and OnTurnUsed restores it from the map header
 * once partyDataF.DecSkillE returns false. inventControl has to be assigned before any handled id
 * is used, because PlayEffect dereferences the stored control without a null check.
 */
using UnityEngine;
using DataSet;
using static UserDataSet;
using static FunctionDataSet;

namespace FunctionSets
{
    public class ItemUseFunction : FunctionDataSets.FunctionDataSetBase
    {
        /// <summary>
        /// Scene control that owns sound playback; it is filled only through the setter below and
        /// read only by PlayEffect.
        /// </summary>
        private InventScene.InventControl _inventControl;
        /// <summary>
        /// Write-only property: callers can inject the control, but nothing here reads it back, so
        /// the caller keeps its own reference if it needs one.
        /// </summary>
        public InventScene.InventControl inventControl { set { _inventControl = value; } }
        public ItemUseFunction()
        {
        }

        /// <summary>
        /// Passes the sound index straight to InventControl.PlayUsedSound. The indexes used in this
        /// class are 0, 1, 2, 3, 9, 11, 12 and 13.
        /// </summary>
        public void PlayEffect(int ix)
        {
            _inventControl.PlayUsedSound(ix);
        }

        /// <summary>
        /// Handles one use of item id on the division keyed by ud; cnt and turn appear only in the
        /// log line. Every handled case runs ExecItem with the flag true, then HealHP, then the
        /// sound, in that order.
        /// </summary>
        public void OnExecUsed(string id, int cnt, string ud, int turn)
        {
Debug.LogFormat("OnExecUsed({0},{1},{2},{3})", id, cnt, ud, turn);
            DataSet.ItemData item = Save.itemData.GetItem(id);
            DataSet.DivisionData targetDDat = _user.divisions.FindDivision(ud, DataSetDef.PLYER_DOMINION);

            DataSet.DivisionData selfDDat = _user.divisions.FindDivision(ud, DataSetDef.PLYER_DOMINION);
            // Ids are matched as exact, case-sensitive strings. The default label is written
            // first, but C# still takes it only when no case matches.
            switch (id)
            {
                // An unrecognised item id does nothing here: there is no ExecItem call, no HealHP
                // call and no sound.
                default: break;
                // Cases it0000 through it0012 and it0045 share one pattern and differ only in the
                // index passed to PlayEffect. A new healing item can copy any of them and change
                // the id and the index.
                case "it0000":   // 薬草	500DP	6	- HP + 100%の回復 (ユニット単位)
Debug.Log("薬草");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    // Every case in both switches passes 0 as the second argument to HealHP. The
                    // call runs after ExecItem, so it sees the division as ExecItem left it.
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(0);
                    break;
                case "it0001":  // 解毒草	500D	5	毒の解除 (ユニット単位)
Debug.Log("解毒草");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(0);
                    break;
                case "it0002":  // 万能薬草	1000D	4	T-HP + 100%の回復 (分隊単位)
Debug.Log("万能薬草");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(0);
                    break;
                case "it0003":  // 最高級万能薬草	200D	3	HP + 200%の回復 (分隊単位)
Debug.Log("最高級万能薬草");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(3);
                    break;
                case "it0004":  // ヒールリキッド	5,000D	5	T-HP + 100%
Debug.Log("ヒールリキッド");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(9);
                    break;
                case "it0005":  // ヒールリキッドII	10.000D	3	T-HP + 100%(HP減少中は状態異常も含め全回復できる)
Debug.Log("ヒールリキッドII");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(9);
                    break;
                case "it0006":  // エイドキット	2,000D	4	T-HP + 80%+ 状態異常の回復
Debug.Log("エイドキット");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(2);
                    break;
                case "it0007":  // エイドキットII	アナザー50-20-25
Debug.Log("エイドキットII");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(2);
                    break;
                case "it0008":  // リザレクチェリー	ストア100-20%、アナザー2.35-1
Debug.Log("リザレクチェリー");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(3);
                    break;
                case "it0009":  // リザレクチェリーII	アナザー100-25-50
Debug.Log("リザレクチェリーII");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(3);
                    break;
                case "it0010":  // エナジーリキッド	5,000D落ち着き + 30、疲れ - 30
Debug.Log("エナジーリキッド");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(1);
                    break;
                case "it0011":  // エナジーリキッドII	10,000D	6	T-HP + 10%、T落ち着き + 50、T-疲れ - 50
Debug.Log("エナジーリキッドII");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(1);
                    break;
                case "it0012":  // エンジェルパウダー	アナザー50-1
Debug.Log("エンジェルパウダー");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(3);
                    break;
                // it0043 and it0044 add one step between ExecItem and HealHP: they copy a value
                // from partyDataF into Save.mapData.encountPar, which replaces the current map
                // encounter rate.
                case "it0043":  // 誘引香	
Debug.Log("誘引香");
                    // 遭遇率アップ
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    // Only element 0 of the returned array is read. That value stays in encountPar
                    // until OnTurnUsed resets it.
                    var pf = FunctionDataSet.Instance.partyDataF.GetSkillE0101();
                    Save.mapData.encountPar = pf[0];
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(11);
                    break;
                case "it0044":  // エスケイプ・スモーク	
Debug.Log("エスケイプ・スモーク");
                    // 遭遇率ダウン
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    // Same as it0043 but reads GetSkillE0102. Both items write the same field, so
                    // when one is used after the other, only the later item's rate remains.
                    var pf2 = FunctionDataSet.Instance.partyDataF.GetSkillE0102();
                    Save.mapData.encountPar = pf2[0];
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(12);
                    break;
                case "it0045":  // ハートストーン	
Debug.Log("ハートストーン");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecItem(id, selfDDat, targetDDat, true);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(13);
                    break;
            }
        }
        /// <summary>
        /// Per-turn hook; the turn argument is not read. While DecSkillE returns true, the
        /// encounter rate set by it0043 or it0044 is left alone. On false, the rate falls back to
        /// Save.mapData.headData.encount, so that header value must be loaded before this runs.
        /// </summary>
        public void OnTurnUsed(int turn)
        {
            if(FunctionDataSet.Instance.partyDataF.DecSkillE() == false){
                Save.mapData.encountPar = Save.mapData.headData.encount;
            }
        }

        /// <summary>
        /// Handles a skill with separate source (udf) and target (udd) division keys, both searched
        /// among the player-dominion divisions; cnt and turn appear only in the log.
        /// </summary>
        public void OnExecSkillUsed(string id, int cnt, string udf, string udd, int turn)
        {
Debug.LogFormat("OnExecSkillUsed({0},{1},{2},{3},{4})", id, cnt, udf, udd, turn);
            DataSet.DivisionData selfDDat = _user.divisions.FindDivision(udf, DataSetDef.PLYER_DOMINION);
            DataSet.DivisionData targetDDat = _user.divisions.FindDivision(udd, DataSetDef.PLYER_DOMINION);
            switch (id)
            {
                // Unlike OnExecUsed, an unlisted skill id is still applied through ExecSkill, but
                // it gets no HealHP call and no sound.
                default:
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    break;
                // Every listed case runs ExecSkill, then HealHP on the target with 0, then
                // PlayEffect. A skill that needs the heal step and a sound must get its own case,
                // because the default branch does neither.
                case "T0230":   // ネブラスカの癒し	2.500D
Debug.Log("ネブラスカの癒し");
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(2);
                    break;
                case "T0231":  // ツーケトルの大治癒	
Debug.Log("ツーケトルの大治癒");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(2);
                    break;
                case "T0232":  // ディネの奇跡	
Debug.Log("ディネの奇跡");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(3);
                    break;
                case "T0303":  // リペアー	
Debug.Log("リペアー");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(0);
                    break;
                case "T0304":  // ハイリペアー	
Debug.Log("ハイリペアー");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(0);
                    break;
                case "T0305":  // リペアープラス	
Debug.Log("リペアープラス");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(2);
                    break;
                case "T0306":   // ハイリペアープラス，
Debug.Log("ハイリペアープラス");
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(2);
                    break;
                case "T0307":  // リカバリー	
Debug.Log("リカバリー");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(2);
                    break;
                case "T0308":  // フルリカバリー	
Debug.Log("フルリカバリー");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(2);
                    break;
                case "T0309":   // リザレクション
Debug.Log("リザレクション");
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(3);
                    break;
                case "T0310":  // ハイリザレクション	
Debug.Log("ハイリザレクション");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(3);
                    break;
                // T0703 to T0706 carry the same names as T0303 to T0306 but are separate ids. Each
                // keeps its own case, so changing the sound of one leaves the other unchanged.
                case "T0703":  // リペアー	
Debug.Log("リペアー");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(0);
                    break;
                case "T0704":  // ハイリペアー	
Debug.Log("ハイリペアー");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(0);
                    break;
                case "T0705":  // リペアープラス	
Debug.Log("リペアープラス");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(2);
                    break;
                case "T0706":   // ハイリペアープラス，
Debug.Log("ハイリペアープラス");
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(2);
                    break;
                case "T0709":  // 蘇生のアムリタ	
Debug.Log("蘇生のアムリタ");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(3);
                    break;
                case "T0710":   // 復活のアートマン，
Debug.Log("復活のアートマン");
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(3);
                    break;
                case "T0931":  // イム・コエリ	
Debug.Log("イム・コエリ");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(0);
                    break;
                case "T0932":  // メディウム・コエリ	
Debug.Log("メディウム・コエリ");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(2);
                    break;
                case "T0934":  // リターン	
Debug.Log("リターン");
                    //(全滅していても可)
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(3);
                    break;
                // T0442 and T0443 follow the same three steps as the healing skills; the position
                // of a case in the switch has no effect on matching.
                case "T0442":   // サンクション
Debug.Log("サンクション");
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(0);
                    break;
                case "T0443":   // エンカレッジメント
Debug.Log("エンカレッジメント");
                    FunctionDataSet.Instance.itemDataF.ExecSkill(id, selfDDat, targetDDat);
                    FunctionDataSet.Instance.partyDataF.HealHP(targetDDat, 0);
PlayEffect(2);
                    break;
            }
        }
    }
}
