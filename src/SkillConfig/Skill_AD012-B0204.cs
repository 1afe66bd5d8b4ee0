/*
 * Defines skill classes that, when executed, each push a pair of the current power and value into
 * a per-unit calculation list on the target's work data, named after the skill id. The five
 * passive skills (AD012, AD013, AG001, AG003, AG004) write only to the first unit from
 * CheckTarget. The Enhance skills that write prefer the toParty list and fall back to CheckTo when
 * it is null or empty. Writing happens only while execActive is set and count is above zero.
 * Skills that copy power into useCount in SetCountProc also need useCount above zero, so they
 * depend on SetCountProc having run first. No execCalac here adds a message, so every one returns
 * an empty list.
 */
using System;
using System.Collections.Generic;
namespace SkillConfig {
/// <summary>
/// Passive status skill whose only runtime effect is the single write into CalcAD012 made by
/// execCalac.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_AD012 : SkillBase {
  /// <summary>
  /// Fills in the fixed descriptor fields. count is seeded with SkillBase.MAXCOUNT, and because
  /// SetCountProc is empty here, nothing in this class lowers it afterwards.
  /// </summary>
  public override void setInfo() {
    id = "AD012";
    type = SkillBase.SkillType.Passive0;
    mode = SkillBase.SkillMode.Status;
    name = "弱体耐性＠";
    // execCalac reads power when it runs, so a value assigned to power after setInfo is what
    // reaches the calc list, not this 0.
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.計算;
    // The text gives the range 0～9999 and says 1000 corresponds to +100%, which is the scale
    // expected in power and value.
    comment = "ステータス弱体系・スロウの状態異常に対して、耐性を持つ【0～9999/－】※1000で+100％相当";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  /// <summary>
  /// Left empty, so count keeps its setInfo seed and useCount is never set for this passive.
  /// </summary>
  public override void SetCountProc() {
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // If execActive is false or count is 0 or less, the method returns the empty list and no unit
     // is touched.
     if (execActive && count>0 ){
      // Only target[0] is used. If CheckTarget yields three units, the other two get nothing from
      // this skill.
      List<DataSet.UnitData> target = CheckTarget();
      // Guards an empty result so that target[0] is not read out of range.
      if (target.Count>0){
        // The pair is read from the fields at call time. With power 0 and value 500, the call
        // passes {0, 500} to CalcAD012.
        DataSetDef.SetList2Val(target[0].work.CalcAD012,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
      }
    }
    // retMes is never filled, so callers always receive an empty list here.
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// Same single-target pattern as AD012, but it writes into CalcAD013. Its text gives a narrower
/// 0～500 range on the same 1000-per-100% scale.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_AD013 : SkillBase {
  public override void setInfo() {
    id = "AD013";
    type = SkillBase.SkillType.Passive0;
    mode = SkillBase.SkillMode.Status;
    name = "全異常耐性＠";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.計算;
    comment = "状態異常全般に対して、耐性を持つ【0～500/－】※1000で+100％相当";
    // Seeded with MAXCOUNT; the empty SetCountProc below leaves it there.
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // Same gate as AD012: execActive and a positive count are both required before any write.
     if (execActive && count>0 ){
      List<DataSet.UnitData> target = CheckTarget();
      // An empty CheckTarget result skips the write entirely rather than failing.
      if (target.Count>0){
        DataSetDef.SetList2Val(target[0].work.CalcAD013,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
      }
    }
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// Unlike the AD skills, mode is Skill and timing is 開幕 rather than 計算. The execCalac body differs
/// only in writing CalcAG001.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_AG001 : SkillBase {
  public override void setInfo() {
    id = "AG001";
    type = SkillBase.SkillType.Passive0;
    mode = SkillBase.SkillMode.Skill;
    name = "武勲＠";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.開幕;
    // The text gives 0～1000 on the 1000-per-100% scale.
    comment = "入手ＥＸＰ量アップ【0～1000/－】※1000で+100％相当";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // Nothing is written unless both execActive and count>0 hold.
     if (execActive && count>0 ){
      List<DataSet.UnitData> target = CheckTarget();
      if (target.Count>0){
        // Only the first target receives the {power, value} entry in CalcAG001.
        DataSetDef.SetList2Val(target[0].work.CalcAG001,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
      }
    }
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// Passive with 開幕 timing. It follows the AG001 pattern but targets CalcAG003.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_AG003 : SkillBase {
  public override void setInfo() {
    id = "AG003";
    type = SkillBase.SkillType.Passive0;
    mode = SkillBase.SkillMode.Skill;
    name = "幸運＠";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.開幕;
    comment = "レア獲得率アップ【0～1000/－】※1000で+100％相当";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // Same two-part gate as the other passives.
     if (execActive && count>0 ){
      List<DataSet.UnitData> target = CheckTarget();
      if (target.Count>0){
        // A single entry goes to the first CheckTarget unit only.
        DataSetDef.SetList2Val(target[0].work.CalcAG003,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
      }
    }
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// Passive with 開幕 timing. It follows the AG001 pattern but targets CalcAG004.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_AG004 : SkillBase {
  public override void setInfo() {
    id = "AG004";
    type = SkillBase.SkillType.Passive0;
    mode = SkillBase.SkillMode.Skill;
    name = "金運＠";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.開幕;
    comment = "入手ゴールド量アップ【0～1000/－】※1000で+100％相当";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // Skips everything when inactive or when count has reached 0.
     if (execActive && count>0 ){
      List<DataSet.UnitData> target = CheckTarget();
      if (target.Count>0){
        // Writes one {power, value} entry to the first target's CalcAG004.
        DataSetDef.SetList2Val(target[0].work.CalcAG004,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
      }
    }
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// Active Enhance skill with ラウンド継続 timing. Unlike the passives, it can write to several units in
/// one call.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0000 : SkillBase {
  public override void setInfo() {
    id = "B0000";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "防御付与";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "受けるダメージを威力値‰で減少させる効果を付与するクリティカルダメージは減少不可。";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  /// <summary>
  /// Hands value to SkillBase.SetCount. Most Enhance skills below do the same, apart from B0102.
  /// </summary>
  public override void SetCountProc() {
    SetCount(value);
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // No useCount test here; only execActive and count gate the writes.
     if (execActive && count>0 ){
      // toParty takes priority. When it holds any unit, CheckTo is never called. Both null and an
      // empty list fall through to CheckTo.
      if (toParty!=null && toParty.Count>0){
        // Each toParty unit gets its own entry, so four party members mean four SetList2Val calls
        // with the same pair.
        for (int i = 0; i < toParty.Count; i++) {
          DataSetDef.SetList2Val(toParty[i].work.CalcB0000,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        // The result may be null, and that case is tested together with emptiness on the next
        // line.
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          // Unlike the passives, every unit from CheckTo is written, not just the first.
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0000,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// Enhance skill whose class sets its count from value but makes no calc-list write of its own.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0101 : SkillBase {
  public override void setInfo() {
    id = "B0101";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "ブロック";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "被ダメージに対してブロックが発動するようになる。ダメージカット率は計算式で一律。クリティカルはブロック不可。威力値‰の確率で発動。精度が効果ラウンド数";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  /// <summary>
  /// The only step in this class that acts on state: it passes value to SetCount.
  /// </summary>
  public override void SetCountProc() {
    SetCount(value);
    
  }
  
  /// <summary>
  /// Returns an empty list without reading or writing any unit.
  /// </summary>
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// Enhance skill whose visible effect is in Del, which resets barriers when the skill is removed.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0102 : SkillBase {
  public override void setInfo() {
    id = "B0102";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "バリアー";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "被ダメージを一定量無効化するバリアを張る。バリアーの効果量は、「効果対象者のHP最大値×スキル威力値÷1000」";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  /// <summary>
  /// Empty, so value is not handed to SetCount as it is in the neighbouring Enhance skills.
  /// </summary>
  public override void SetCountProc() {
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     if (execActive) {
      
    }
    return retMes;
  }
  
  /// <summary>
  /// For every unit CheckTarget returns, it calls InitBarrier on that unit's DIVISION.hp, then
  /// returns an empty message list. It uses CheckTarget, not toParty or CheckTo.
  /// </summary>
  public override List<String> Del() {
    List<DataSet.UnitData> texTarget = CheckTarget();
    // An empty CheckTarget result means no barrier is reset.
    for (int i = 0; i < texTarget.Count; i++) {
      texTarget[i].DIVISION.hp.InitBarrier();
    }
    return new List<string>();
  }
}
}
namespace SkillConfig {
/// <summary>
/// Enhance skill with the toParty-or-CheckTo pattern, writing into CalcB0103.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0103 : SkillBase {
  public override void setInfo() {
    id = "B0103";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "必殺耐性";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "敵からのクリティカル被弾率を低下する";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    // Passes value to SetCount, as B0000 does.
    SetCount(value);
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     if (execActive && count>0 ){
      // A non-empty toParty wins over CheckTo.
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          DataSetDef.SetList2Val(toParty[i].work.CalcB0103,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        // Fallback target list, used only when toParty is null or empty.
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0103,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// Enhance skill with the toParty-or-CheckTo pattern, writing into CalcB0104.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0104 : SkillBase {
  public override void setInfo() {
    id = "B0104";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "異常防御";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "敵の状態異常攻撃への抵抗力アップ";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    SetCount(value);
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     if (execActive && count>0 ){
      // The toParty branch and the CheckTo branch are exclusive; a unit can only be reached
      // through one of them per call.
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          DataSetDef.SetList2Val(toParty[i].work.CalcB0104,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0104,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// First of the skills that also gate on useCount, which is taken from power when SetCountProc
/// runs.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0105 : SkillBase {
  public override void setInfo() {
    id = "B0105";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "幻影";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "スキル数値と同等の個数の単体物理ダメージを無効化する効果を付与する。全体攻撃を受けると無効できずに消える。ゲーム表示上100を超える場合は便宜上残回数を表記しない【1～9999/1～99】";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    // SetCount runs first, then useCount copies power. Both happen here, not in setInfo.
    SetCount(value);
    // power is read at this moment. With power 5, useCount becomes 5 and the gate in execCalac
    // passes. With power still 0 from setInfo, useCount is 0 and execCalac writes nothing.
    useCount = power;
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // Three conditions: execActive, a positive count and a positive useCount. Failing any one
     // returns the empty list.
     if (execActive && count>0 &&useCount>0){
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          // The written pair carries power, not useCount.
          DataSetDef.SetList2Val(toParty[i].work.CalcB0105,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0105,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;  
  }
}
}
namespace SkillConfig {
/// <summary>
/// Same useCount-gated pattern as B0105, writing into CalcB0106.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0106 : SkillBase {
  public override void setInfo() {
    id = "B0106";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "不屈";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "死亡ダメージを受けてもＨＰが１残る。（即死と告死には効果がない）スキル威力値の回数だけ発動。多段攻撃の途中で死亡の場合でも１度とカウントして生き残る。";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    SetCount(value);
    // useCount mirrors power at the time SetCountProc runs; later changes to power do not update
    // it here.
    useCount = power;
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // With useCount at 0 this skill writes nothing, even while count stays positive.
     if (execActive && count>0 &&useCount>0){
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          DataSetDef.SetList2Val(toParty[i].work.CalcB0106,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0106,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;  
  }
}
}
namespace SkillConfig {
/// <summary>
/// Same useCount-gated pattern, writing into CalcB0107.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0107 : SkillBase {
  public override void setInfo() {
    id = "B0107";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "異常回避";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "威力値分の回数だけ、状態異常攻撃を無効化する。多段攻撃命中や複数個の同時状態異常があっても、同じスキルアクションからの発生は１度とカウントする";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    SetCount(value);
    // Seeds the useCount tested in execCalac.
    useCount = power;
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // All three conditions must hold before either branch runs.
     if (execActive && count>0 &&useCount>0){
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          DataSetDef.SetList2Val(toParty[i].work.CalcB0107,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0107,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;  
  }
}
}
namespace SkillConfig {
/// <summary>
/// Same useCount-gated pattern, writing into CalcB0108.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0108 : SkillBase {
  public override void setInfo() {
    id = "B0108";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "魔法無敵";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "術式攻撃を威力値ラウンド数の間、無効化する";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    SetCount(value);
    // useCount is copied from power after SetCount(value).
    useCount = power;
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // Skips both branches when useCount is 0 or less.
     if (execActive && count>0 &&useCount>0){
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          DataSetDef.SetList2Val(toParty[i].work.CalcB0108,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0108,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;  
  }
}
}
namespace SkillConfig {
/// <summary>
/// Same useCount-gated pattern, writing into CalcB0109.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0109 : SkillBase {
  public override void setInfo() {
    id = "B0109";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "物理無敵";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "物理攻撃を威力値ラウンド数の間、無効化する";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    SetCount(value);
    // Seeds useCount from power for the gate below.
    useCount = power;
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // A zero useCount blocks every write, whichever target list would be used.
     if (execActive && count>0 &&useCount>0){
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          DataSetDef.SetList2Val(toParty[i].work.CalcB0109,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0109,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;  
  }
}
}
namespace SkillConfig {
/// <summary>
/// Same useCount-gated pattern, writing into CalcB0110.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0110 : SkillBase {
  public override void setInfo() {
    id = "B0110";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "完全無敵";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "全ての攻撃効果を威力値ラウンド数の間、無効化する";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    SetCount(value);
    // useCount here comes from power, like the other skills in this group.
    useCount = power;
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // Requires a positive useCount as well as a positive count.
     if (execActive && count>0 &&useCount>0){
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          DataSetDef.SetList2Val(toParty[i].work.CalcB0110,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0110,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;  
  }
}
}
namespace SkillConfig {
/// <summary>
/// Enhance skill that sets only its count from value. useCount plays no part here, so only
/// execActive and count gate its writes to CalcB0111.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0111 : SkillBase {
  public override void setInfo() {
    id = "B0111";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "神眼";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "敵の攻撃を全て無効化し、対象の物理攻撃は全て必中＆クリティカルになる。力値のラウンド数だけ効果が持続する。消去不可";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    // No useCount assignment follows, unlike B0105 to B0110.
    SetCount(value);
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     // Two-part gate only; compare the three-part gate in B0105 to B0110.
     if (execActive && count>0 ){
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          DataSetDef.SetList2Val(toParty[i].work.CalcB0111,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0111,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// Enhance skill with the toParty-or-CheckTo pattern, writing into CalcB0201.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0201 : SkillBase {
  public override void setInfo() {
    id = "B0201";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "防御無視";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "対象の防御付与のダメージカットをスキル威力値‰まで無視する";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    SetCount(value);
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     if (execActive && count>0 ){
      // toParty first; CheckTo only when toParty is null or empty.
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          DataSetDef.SetList2Val(toParty[i].work.CalcB0201,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0201,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// Enhance skill with the toParty-or-CheckTo pattern, writing into CalcB0202.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0202 : SkillBase {
  public override void setInfo() {
    id = "B0202";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "必殺強化";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    // The text states separate caps for rate and power; nothing in this class applies them, since
    // it only writes the pair.
    comment = "クリティカル確率及び威力上昇。クリティカル率上昇は50％上限。クリティカル威力上昇は100％上限";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    SetCount(value);
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     if (execActive && count>0 ){
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          DataSetDef.SetList2Val(toParty[i].work.CalcB0202,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0202,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// Enhance skill with the toParty-or-CheckTo pattern, writing into CalcB0203.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0203 : SkillBase {
  public override void setInfo() {
    id = "B0203";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "必中付与";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "攻撃が必ず命中する。(暗闇や相手の回避を無視する）";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    SetCount(value);
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     if (execActive && count>0 ){
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          DataSetDef.SetList2Val(toParty[i].work.CalcB0203,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        // Fallback list; a null or empty result leaves every unit unchanged.
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0203,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    return retMes;
  }
}
}
namespace SkillConfig {
/// <summary>
/// Enhance skill with the toParty-or-CheckTo pattern, writing into CalcB0204.
/// </summary>
[Serializable]
[SkillClassSetup()]
public class Skill_B0204 : SkillBase {
  public override void setInfo() {
    id = "B0204";
    type = SkillBase.SkillType.Active0;
    mode = SkillBase.SkillMode.Enhance;
    name = "異常強化";
    power = 0;
    hierarchy = Hierarchy;
    timing = SkillBase.SkillTiming.ラウンド継続;
    comment = "状態異常攻撃の成功率にボーナスを得る";
    count = SkillBase.MAXCOUNT;
    dominion = -1;
    index = -1;
  }
  
  public override void SetCountProc() {
    // Passes value to SetCount; no useCount is kept for this skill.
    SetCount(value);
    
  }
  
  public override List<String> execCalac() {
    List<String> retMes = new List<String>();
     if (execActive && count>0 ){
      if (toParty!=null && toParty.Count>0){
        for (int i = 0; i < toParty.Count; i++) {
          // Each toParty unit receives the same {power, value} pair.
          DataSetDef.SetList2Val(toParty[i].work.CalcB0204,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
        }
      }else{
        var target = CheckTo();
        if (target!=null&&target.Count>0){
          for (int i = 0; i < target.Count; i++) {
            DataSetDef.SetList2Val(target[i].work.CalcB0204,2,0, DataSetDef.ENUM_SETPOWVAL.加算,new int[] { power, value});
          }
        }
      }

    }
    // Like every execCalac here, it returns the still-empty retMes.
    return retMes;
  }
}
}
