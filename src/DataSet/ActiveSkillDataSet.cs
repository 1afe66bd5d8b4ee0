/*
 * Defines the serializable record for one active skill, plus two small value classes:
 * CostGrowthBase holds a cost/growth pair and Premise holds an id/level pair. Each class has the
 * same three-part shape: a default constructor that fills in defaults, a copy constructor that
 * hands off to Set, and Set, which overwrites every field from another instance. The default
 * constructor never leaves a nested object or list null, because the lists are pre-sized through
 * DataSetDef.SetInitialize. The [DataMember] attributes make every field part of the data contract
 * read and written by DataContractSerializer.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// アクティブデータクラス
    /// </summary>
    [DataContract]
    public class ActiveSkillDataSet : DataSetBase
    {
        /// <summary>
        /// 行番号
        /// </summary>
        [DataMember]
        public int index;
        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        public string   id;
        /// <summary>
        /// 名称
        /// </summary>
        [DataMember]
        public string   name;
        /// <summary>
        /// 説明
        /// </summary>
        [DataMember]
        public string   comment;
        /// <summary>
        /// フレーバ
        /// </summary>
        [DataMember]
        public string   flavor;
        /// <summary>
        /// 使用者
        /// </summary>
        [DataMember]
        public string   character;
        /// <summary>
        /// カテゴリ
        /// </summary>
        [DataMember]
        public int      category;
        /// <summary>
        /// 性質
        /// </summary>
        [DataMember]
        public int      type;
        /// <summary>
        /// 期限
        /// </summary>
        [DataMember]
        public int      limit;
        /// <summary>
        /// 分類
        /// </summary>
        [DataMember]
        public int      classification;
        /// <summary>
        /// 増減補正
        /// </summary>
        [DataMember]
        public int      ailmentHit;
        [DataMember]
        public int      power;
        /// <summary>
        /// The default constructor never assigns this field, so it starts at the C# field default
        /// of 0; Set does copy it.
        /// </summary>
        [DataMember]
        public int      LPCost;
        /// <summary>
        /// 魔力
        /// </summary>
        [DataMember]
        public CostGrowthBase   magic;

        /// <summary>
        /// クールタイム
        /// </summary>
        [DataMember]
        public CostGrowthBase   recast;

        /// <summary>
        /// チャージ
        /// </summary>
        [DataMember]
        public CostGrowthBase   charge;
        /// <summary>
        /// 対象
        /// </summary>
        [DataMember]
        public int      target;
        /// <summary>
        /// 距離    :自
        /// </summary>
        [DataMember]
        public int      range;
        /// <summary>
        /// 射程    :敵
        /// </summary>
        [DataMember]
        public int      scope;
        [DataMember]
        public int      count;
        [DataMember]
        public int      display;
        /// <summary>
        /// The default length of this list comes from UNITDATASET_ATTRIBUTE, a constant named for
        /// unit data, while attributeIcon below is sized by an active-skill constant.
        /// </summary>
        [DataMember]
        public List<int>    attribute;
        /// <summary>
        /// 属性アイコン
        /// </summary>
        [DataMember]
        public List<int>    attributeIcon;
        [DataMember]
        public int      view;
        /// <summary>
        /// ActiveSkillDataSetPostProcess reads entries 0 to 4 of this list whenever name is
        /// non-empty, so it must hold at least five entries at that point.
        /// </summary>
        [DataMember]
        public List<SkillData>  effect;
        /// <summary>
        /// アイコン
        /// </summary>
        [DataMember]
        public string   icon;
        /// <summary>
        /// ヘッダ
        /// </summary>
        [DataMember]
        public string   header;
        /// <summary>
        /// フレーム
        /// </summary>
        [DataMember]
        public string   flame;
        /// <summary>
        /// ステ
        /// </summary>
        [DataMember]
        public int      open;
        [DataMember]
        public int      openValue;
        /// <summary>
        /// 開放ポイント
        /// </summary>
        [DataMember]
        public int      point;
        /// <summary>
        /// 前提
        /// </summary>
        [DataMember]
        public List<Premise>    premise;
        /// <summary>
        /// A single string kept beside the premise list; Set copies it by reference like the other
        /// strings.
        /// </summary>
        [DataMember]
        public string extendPremise;
        /// <summary>
        /// ボイス
        /// </summary>
        [DataMember]
        public List<string> voice;
        /// <summary>
        /// ダメージ表示
        /// </summary>
        [DataMember]
        public int displayTarget;
        /// <summary>
        /// FX関係
        /// </summary>
        [DataMember]
        public float delay;
        /// <summary>
        /// エフェクト1
        /// </summary>
        [DataMember]
        public List<string> fx1;
        /// <summary>
        /// サウンド1
        /// </summary>
        [DataMember]
        public List<string> sound1;
        /// <summary>
        /// エフェクト2
        /// </summary>
        [DataMember]
        public List<string> fx2;
        /// <summary>
        /// サウンド2
        /// </summary>
        [DataMember]
        public List<string> sound2;
        /// <summary>
        /// エフェクト3
        /// </summary>
        [DataMember]
        public string   fx3;
        /// <summary>
        /// サウンド3
        /// </summary>
        [DataMember]
        public string   sound3;
        /// <summary>
        /// カットイン
        /// </summary>
        [DataMember]
        public string   skillCutin;
        /// <summary>
        /// スキルツリー
        /// </summary>
        [DataMember]
        public string   treepos;
        [DataMember]
        public string   treeparent;
        [DataMember]
        public int      treetype;

        /// <summary>
        /// Gives every string DataSetDef.NULL, most numbers 0, each list a preset length, and each
        /// cost object a fresh instance, so code reading a default-built skill finds no null
        /// members. scope, like LPCost, is left at the language default of 0.
        /// </summary>
        public ActiveSkillDataSet()
        {
            index           = DataSetDef.NONINDEX;
            id              = DataSetDef.NULL;
            name            = DataSetDef.NULL;
            comment         = DataSetDef.NULL;
            flavor          = DataSetDef.NULL;
            character       = DataSetDef.NULL;
            category        = 0;
            type            = 0;
            limit           = 0;
            classification  = 0;
            ailmentHit      = 0;
            power           = 0;
            // Each of the three gets its own instance, so changing one skill's magic cost cannot
            // change its recast or charge.
            magic           = new CostGrowthBase();
            recast          = new CostGrowthBase();
            charge          = new CostGrowthBase();
            target          = 0;
            range           = 0;
            count           = 0;
            display         = 0;
            // Every slot starts at 0, with the length set by the first argument of SetInitialize.
            attribute       = DataSetDef.SetInitialize(DataSetDef.UNITDATASET_ATTRIBUTE, 0);
            // Icon slots start at NONINDEX, the same marker used for index, rather than 0 as in
            // attribute.
            attributeIcon   = DataSetDef.SetInitialize(DataSetDef.ACTIVESKILLDATASET_ATTRIBUTEICON, DataSetDef.NONINDEX);
            view            = 0;
            // This overload takes only a count, unlike the value-filled calls above and below.
            effect          = DataSetDef.SetInitialize<SkillData>(DataSetDef.ACTIVESKILLDATASET_EFFECT);
            icon            = DataSetDef.NULL;
            header          = DataSetDef.NULL;
            flame           = DataSetDef.NULL;
            open            = 0;
            openValue       = 0;
            point           = 0;
            premise         = DataSetDef.SetInitialize<Premise>(DataSetDef.ACTIVESKILLDATASET_PREMISE);
            extendPremise   = DataSetDef.NULL;
            voice           = DataSetDef.SetInitialize(DataSetDef.ACTIVESKILLDATASET_VOICE, DataSetDef.NULL);
            displayTarget   = 0;
            // delay is the only numeric default other than 0 or NONINDEX; it starts at -1.
            delay           = -1;
            fx1             = DataSetDef.SetInitialize(DataSetDef.ACTIVESKILLDATASET_FX, DataSetDef.NULL);
            sound1          = DataSetDef.SetInitialize(DataSetDef.ACTIVESKILLDATASET_SOUND, DataSetDef.NULL);
            fx2             = DataSetDef.SetInitialize(DataSetDef.ACTIVESKILLDATASET_FX, DataSetDef.NULL);
            sound2          = DataSetDef.SetInitialize(DataSetDef.ACTIVESKILLDATASET_SOUND, DataSetDef.NULL);
            fx3             = DataSetDef.NULL;
            sound3          = DataSetDef.NULL;
            skillCutin      = DataSetDef.NULL;
            treepos         = DataSetDef.NULL;
            treeparent      = DataSetDef.NULL;
            treetype        = 0;
        }

        /// <summary>
        /// Delegates to Set. Passing null throws NullReferenceException at the first read,
        /// dat.index.
        /// </summary>
        public ActiveSkillDataSet(ActiveSkillDataSet dat)
        {
            Set(dat);
        }

        /// <summary>
        /// Overwrites every field in place, including LPCost and scope, which the default
        /// constructor skips. Strings are shared by reference, which is harmless because .NET
        /// strings are immutable. The three cost objects are rebuilt through their copy
        /// constructor, and lists go through DataSetDef helpers.
        /// </summary>
        public void Set(ActiveSkillDataSet dat)
        {
            index           = dat.index;
            id              = dat.id;
            name            = dat.name;
            comment         = dat.comment;
            flavor          = dat.flavor;
            character       = dat.character;
            category        = dat.category;
            type            = dat.type;
            limit           = dat.limit;
            classification  = dat.classification;
            ailmentHit      = dat.ailmentHit;
            power           = dat.power;
            LPCost          = dat.LPCost;
            // If dat.magic, dat.recast or dat.charge is null, the nested Set reads from null and
            // throws NullReferenceException.
            magic           = new CostGrowthBase(dat.magic);
            recast          = new CostGrowthBase(dat.recast);
            charge          = new CostGrowthBase(dat.charge);
            target          = dat.target;
            range           = dat.range;
            scope           = dat.scope;
            count           = dat.count;
            display         = dat.display;
            // Plain int and string lists use ListCopy, while lists of SkillData and Premise
            // objects use ListClassCopy.
            attribute       = DataSetDef.ListCopy<int>(dat.attribute);
            attributeIcon   = DataSetDef.ListCopy<int>(dat.attributeIcon);
            view            = dat.view;
            effect          = DataSetDef.ListClassCopy(dat.effect);
            icon            = dat.icon;
            header          = dat.header;
            flame           = dat.flame;
            open            = dat.open;
            openValue       = dat.openValue;
            point           = dat.point;
            premise         = DataSetDef.ListClassCopy(dat.premise);
            extendPremise   = dat.extendPremise;
            voice           = DataSetDef.ListCopy<string>(dat.voice);
            displayTarget   = dat.displayTarget;
            delay           = dat.delay;
            fx1             = DataSetDef.ListCopy<string>(dat.fx1);
            sound1          = DataSetDef.ListCopy<string>(dat.sound1);
            fx2             = DataSetDef.ListCopy<string>(dat.fx2);
            sound2          = DataSetDef.ListCopy<string>(dat.sound2);
            fx3             = dat.fx3;
            sound3          = dat.sound3;
            skillCutin      = dat.skillCutin;
            treepos         = dat.treepos;
            treeparent      = dat.treeparent;
            treetype        = dat.treetype;
        }
    }

    /// <summary>
    /// A cost value paired with a growth value; ActiveSkillDataSet keeps three of these, for magic,
    /// recast and charge.
    /// </summary>
    [DataContract]
    public class CostGrowthBase : DataSetBase
    {
        [DataMember]
        public int cost;
        [DataMember]
        public int growth;

        public CostGrowthBase()
        {
            cost   = 0;
            growth = 0;
        }

        /// <summary>
        /// Delegates to Set, so a null argument throws NullReferenceException.
        /// </summary>
        public CostGrowthBase(CostGrowthBase dat)
        {
            Set(dat);
        }

        public void Set(CostGrowthBase dat)
        {
            cost   = dat.cost;
            growth = dat.growth;
        }
    }

    /// <summary>
    /// One prerequisite: an id with a required level. ActiveSkillDataSet keeps a pre-sized list of
    /// these in premise.
    /// </summary>
    [DataContract]
    public class Premise : DataSetBase
    {
        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        public string   id;
        /// <summary>
        /// 必要Lv
        /// </summary>
        [DataMember]
        public int lv;

        /// <summary>
        /// An empty prerequisite has the DataSetDef.NULL id and level 0.
        /// </summary>
        public Premise()
        {
            id = DataSetDef.NULL;
            lv = 0;
        }

        public Premise(Premise dat)
        {
            Set(dat);
        }

        /// <summary>
        /// Both fields are overwritten; id is shared by reference.
        /// </summary>
        public void Set(Premise dat)
        {
            id = dat.id;
            lv = dat.lv;
        }
    }
}
