using System.Collections.Generic;
using UnityEngine;
using CoreSystem;

namespace BattleSystem.GEARSofDRAGOON3 {
  /// <summary>
  /// キャラクターの能力値計算データ
  /// </summary>
  public class CharacterParameterInformationDatas
  {
    /// <summary>
    /// インデックス
    /// </summary>
    public int index;
    /// <summary>
    /// ジョブ名
    /// </summary>
    public string name;
    /// <summary>
    /// データの有無
    /// </summary>
    public bool datas;
    /// <summary>
    /// 攻撃用パラメーター
    /// </summary>
    public Attack attack;
    /// <summary>
    /// 防御用パラメーター
    /// </summary>
    public Defence defence;
    /// <summary>
    /// パラメータ：クリティカル
    /// </summary>
    public int クリティカル;
    /// <summary>
    /// パラメータ：行動力
    /// </summary>
    public List<int> 行動力;
    /// <summary>
    /// 攻撃パラメーター
    /// </summary>
    public struct Attack
    {
      /// <summary>
      /// パラメーター：物理攻撃
      /// </summary>
      public int 物理攻撃;
      /// <summary>
      /// パラメーター：命中精度
      /// </summary>
      public int 命中精度;
      /// <summary>
      /// パラメーター：術式攻撃
      /// </summary>
      public int 術式攻撃;
      /// <summary>
      /// パラメーター：術式精度
      /// </summary>
      public int 術式精度;
      /// <summary>
      /// パラメーター：状態異常命中
      /// </summary>
      public int 異常命中;
    }  
    /// <summary>
    /// 防御パラメーター
    /// </summary>
    public struct Defence
    {
      /// <summary>
      /// パラメーター：物理防御
      /// </summary>
      public int 物理防御;
      /// <summary>
      /// パラメーター：回避精度
      /// </summary>
      public int 回避精度;
      /// <summary>
      /// パラメーター：術式防御
      /// </summary>
      public int 術式防御;
      /// <summary>
      /// パラメーター：抵抗精度
      /// </summary>
      public int 抵抗精度;
      /// <summary>
      /// パラメーター：状態異常回避
      /// </summary>
      public int 異常回避;
      /// <summary>
      /// パラメーター：治癒能力
      /// </summary>
      public int 治癒能力;
    }
    /// <summary>
    /// パラメーター計算
    /// </summary>
    public bool CalcParameters(int no, DataSet.PartyData pd, DataSet.DivisionData dd)
    {
      // Returns false with datas cleared when either argument is null. index, name and the
      // parameters then keep their previous values. Past this check, dd.units must hold at least
      // one entry, because the name is read from units[0].
      if (pd.IsNull() || dd.IsNull()) return datas = false;
      // インデックス
      index = no;
      // ジョブ名
      name = dd.units[0].unitDatas.name;
      // 攻撃パラメーター(ノーマル技)
      attack.物理攻撃 = FunctionDataSet.Instance.calcStatusF.BTLNomalPow(dd); //物理攻撃
      attack.命中精度 = FunctionDataSet.Instance.calcStatusF.BTLRateTec(dd); // 命中精度
      attack.術式攻撃 = FunctionDataSet.Instance.calcStatusF.BTLNomalMnd(dd); // 術式攻撃
      attack.術式精度 = FunctionDataSet.Instance.calcStatusF.BTLRateMnd(dd); // 術式精度
      attack.異常命中 = FunctionDataSet.Instance.calcStatusF.BTLAbnomalDex(dd); // 異常命中
      // 防御パラメーター(ノーマル技)
      defence.物理防御 = FunctionDataSet.Instance.calcStatusF.BTLNomalDef(dd); // 物理防御
      defence.回避精度 = FunctionDataSet.Instance.calcStatusF.BTLRateSpd(dd); // 回避精度
      defence.術式防御 = FunctionDataSet.Instance.calcStatusF.BTLNomalShe(dd); // 術式防御
      defence.抵抗精度 = FunctionDataSet.Instance.calcStatusF.BTLRateShe(dd); // 抵抗精度
      defence.異常回避 = FunctionDataSet.Instance.calcStatusF.BTLAbnomalEva(dd); // 異常回避
      // Every value up to here depends on dd alone. The critical rate and 行動力 below also take pd,
      // and 行動力 is replaced by the list the call returns.
      defence.治癒能力 = FunctionDataSet.Instance.calcStatusF.BTLHealPow(dd); // 治癒能力
      // クリティカル
      クリティカル = FunctionDataSet.Instance.calcStatusF.BTLDeadlyRateCorr(pd, dd);
      // 行動力
      行動力 = FunctionDataSet.Instance.battleCalcF.CalcInitiativeProc(pd, dd);
      // datas becomes true only after every field has been assigned, and the return value always
      // mirrors datas.
      return datas = true;
    }
  }
}
