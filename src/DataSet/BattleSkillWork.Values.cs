/*
 * Holds the working values one battle skill calculation reads and writes: status buff and debuff
 * bundles, attack-side and defence-side reference lists, attribute values, reward totals, damage
 * and recovery before and after processing, and numbered calculation slots. Every property carries
 * IgnoreDataMember, so data-contract serialization leaves these working values out. Reference-type
 * properties either create their value on first read when the field is null (AbilityBaseLP,
 * SetInitialize lists) or pass the field through DataSetDef.SetList on every read and keep the
 * result. The CalcSA getters also clamp their first two entries into fixed ranges and write the
 * clamped values back. The Clear methods swap in new lists or zero the fields for one group at a
 * time, so a caller resets a group before reusing this object for the next calculation.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace DataSet
{
    public partial class BattleSkillWork : DataSetBase
    {
        #region ステータスバフデバフ
        /// <summary>
        /// ステータスバフ型
        /// </summary>
        [IgnoreDataMember]
        public AbilityBaseLP statusBuff
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // The null-coalescing assignment makes the first read create an empty
                // AbilityBaseLP and keep it in the field. Callers can write into its members
                // without a null check, and later reads return that same instance until the setter
                // replaces it.
                return _statusBuff = _statusBuff ?? new AbilityBaseLP();
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                // Null is accepted here. The next read then builds a new AbilityBaseLP, so
                // anything the old instance held is no longer reachable through this property.
                _statusBuff = value;
            }
        }
        /// <summary>
        /// ステータスデバフ型
        /// </summary>
        [IgnoreDataMember]
        public AbilityBaseLP statusDebuff
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Uses the same lazy creation as statusBuff but its own field. Buff and debuff
                // values share one instance only if a caller assigns the same object to both
                // properties.
                return _statusDebuff = _statusDebuff ?? new AbilityBaseLP();
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _statusDebuff = value;
            }
        }
        /// <summary>
        /// ステータス補正型
        /// </summary>
        [IgnoreDataMember]
        public AbilityBaseLP statusCoeffParty
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Created on first read like the other status bundles. Writing into the returned
                // object changes the stored instance directly, because the getter hands back the
                // field itself and not a copy.
                return _statusCoeffParty = _statusCoeffParty ?? new AbilityBaseLP();
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _statusCoeffParty = value;
            }
        }
        /// <summary>
        /// ステータスバフ型
        /// </summary>
        [IgnoreDataMember]
        public AbilityBaseLP statusBuffParty
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Kept separate from statusBuff, so party-wide buff values and single-target buff
                // values never mix unless the same object is assigned to both.
                return _statusBuffParty = _statusBuffParty ?? new AbilityBaseLP();
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _statusBuffParty = value;
            }
        }
        /// <summary>
        /// ステータスデバフ型
        /// </summary>
        [IgnoreDataMember]
        public AbilityBaseLP statusDebuffParty
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Same lazy creation as statusDebuff, on its own field.
                return _statusDebuffParty = _statusDebuffParty ?? new AbilityBaseLP();
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _statusDebuffParty = value;
            }
        }
        /// <summary>
        /// ステータス共通値型
        /// </summary>
        [IgnoreDataMember]
        public AbilityBaseLP statusParty
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Created on first read. Assigning null resets it to a new empty bundle on the
                // next access.
                return _statusParty = _statusParty ?? new AbilityBaseLP();
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _statusParty = value;
            }
        }
        /// <summary>
        /// ステータス確率型
        /// </summary>
        [IgnoreDataMember]
        public AbilityBaseLP statusRate
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Lazily created like the other six AbilityBaseLP properties above. None of the
                // Clear methods below touch these bundles, so they keep their contents until a
                // caller assigns them.
                return _statusRate = _statusRate ?? new AbilityBaseLP();
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _statusRate = value;
            }
        }
        /// <summary>
        /// 特殊攻撃属性
        /// </summary>
        [IgnoreDataMember]
        public List<int> attribute1
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Every read passes the stored list, DataSetDef.UNITDATASET_ATTRIBUTE and 0 to
                // DataSetDef.SetList and stores the result back. The list a caller receives is
                // therefore whatever SetList returns for the current field, not necessarily the
                // object last assigned.
                _attribute1 = DataSetDef.SetList<int>(_attribute1, DataSetDef.UNITDATASET_ATTRIBUTE, 0);
                return _attribute1;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _attribute1 = value;
            }
        }
        /// <summary>
        /// 特殊防御属性
        /// </summary>
        [IgnoreDataMember]
        public List<int> attribute2
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Calls SetList with the same arguments as attribute1 but on a separate field.
                // Changes made to one list reach the other only if both properties were assigned
                // the same list.
                _attribute2 = DataSetDef.SetList<int>(_attribute2, DataSetDef.UNITDATASET_ATTRIBUTE, 0);
                return _attribute2;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _attribute2 = value;
            }
        }
        #endregion
        #region クリティカル
        /// <summary>
        /// クリティカル発動率
        /// </summary>
        [IgnoreDataMember]
        public int criticalExpect
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Plain stored value. The accessor takes any int, including negatives and zero,
                // with no range check.
                return _criticalExpect;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _criticalExpect = value;
            }
        }
        /// <summary>
        /// クリティカルダメージ上昇
        /// </summary>
        [IgnoreDataMember]
        public int criticalDamageUP
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                return _criticalDamageUP;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _criticalDamageUP = value;
            }
        }
        /// <summary>
        /// クリティカル最大値上限値
        /// </summary>
        [IgnoreDataMember]
        public int criticalMaxLimit
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Stored as given. Nothing in these accessors compares criticalExpect or
                // criticalDamageUP against this limit.
                return _criticalMaxLimit;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _criticalMaxLimit = value;
            }
        }
        #endregion
        #region 攻防率状態用
        /// <summary>
        /// 発動率参照位置
        /// </summary>
        [IgnoreDataMember]
        public int initiative
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                return _initiative;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _initiative = value;
            }
        }
        [IgnoreDataMember]
        public int Absorption
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                return _absorption;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _absorption = value;
            }
        }
        [IgnoreDataMember]
        public int BattleDamages
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                return _damages;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                // Caps stored damage at 2147000000, slightly below int.MaxValue (2147483647). For
                // example, assigning 2147483647 stores 2147000000, and 1500 is stored unchanged.
                // Only the upper end is limited, so negative values, including a sum that wrapped
                // past int.MaxValue before assignment, are stored as they are.
                _damages = value > 2147000000 ? 2147000000 : value;
            }
        }
        #endregion
        [IgnoreDataMember]
        public bool flgSE010
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                return _flgSE010;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _flgSE010 = value;
            }
        }
        #region 攻防ステータス
        /// <summary>
        /// 攻撃側参照用発動率、命中、必殺、クリティカル
        /// </summary>
        [IgnoreDataMember]
        public List<int> valAtkInitiative
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Each read runs the field through DataSetDef.SetList with 4 and keeps the result.
                // ClearValAtkInitiative rebuilds this list with SetInitialize(4, 0), so the count
                // in the getter and the count in the clear should change together.
                _valAtkInitiative = DataSetDef.SetList<int>(_valAtkInitiative, 4);
                return _valAtkInitiative;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valAtkInitiative = value;
            }
        }
        /// <summary>
        /// 攻撃側参照用命中
        /// </summary>
        [IgnoreDataMember]
        public List<int> valAtkHit
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // The hit, deadly, hide and critical lists are the only reference lists here built
                // with 5 instead of 4. Their getters and their Clear methods both use 5.
                _valAtkHit = DataSetDef.SetList<int>(_valAtkHit, 5);
                return _valAtkHit;//5
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valAtkHit = value;
            }
        }
        /// <summary>
        /// 防御側参照用命中
        /// </summary>
        [IgnoreDataMember]
        public List<int> valDefHit
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Defence-side counterpart of valAtkHit, passed through SetList with 5 on every
                // read. ClearValDefHit resets it separately from the attack side.
                _valDefHit = DataSetDef.SetList<int>(_valDefHit, 5);
                return _valDefHit;//5
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDefHit = value;
            }
        }
        /// <summary>
        /// 攻撃側参照用必殺
        /// </summary>
        [IgnoreDataMember]
        public List<int> valAtkDeadly
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Read through SetList with 5. ClearValAtkDeadly replaces it with a new list built
                // by SetInitialize(5, 0).
                _valAtkDeadly = DataSetDef.SetList<int>(_valAtkDeadly, 5);
                return _valAtkDeadly;//5
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valAtkDeadly = value;
            }
        }
        /// <summary>
        /// 防御側参照用幻惑
        /// </summary>
        [IgnoreDataMember]
        public List<int> valDefHide
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Paired with valAtkDeadly as the defence-side list. ClearValDefHide resets it
                // separately.
                _valDefHide = DataSetDef.SetList<int>(_valDefHide, 5);
                return _valDefHide;//5
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDefHide = value;
            }
        }
        /// <summary>
        /// 攻撃側参照用クリティカル
        /// </summary>
        [IgnoreDataMember]
        public List<int> valAtkCritical
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Read through SetList with 5. A caller holding the old list after
                // ClearValAtkCritical runs keeps the old object, because the clear assigns a new
                // list instead of emptying the existing one.
                _valAtkCritical = DataSetDef.SetList<int>(_valAtkCritical, 5);
                return _valAtkCritical;//5
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valAtkCritical = value;
            }
        }
        /// <summary>
        /// 防御側参照用クリティカル
        /// </summary>
        [IgnoreDataMember]
        public List<int> valDefCritical
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Defence-side critical list, read through SetList with 5 and reset by
                // ClearValDefCritical.
                _valDefCritical = DataSetDef.SetList<int>(_valDefCritical, 5);
                return _valDefCritical;//5
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDefCritical = value;
            }
        }
        /// <summary>
        /// 攻撃側参照用防御32-33
        /// </summary>
        [IgnoreDataMember]
        public List<int> valAtkBlock
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Back to a count of 4, matching the SetInitialize(4, 0) in ClearValAtkBlock.
                _valAtkBlock = DataSetDef.SetList<int>(_valAtkBlock, 4);
                return _valAtkBlock;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valAtkBlock = value;
            }
        }
        /// <summary>
        /// 防御側参照用防御64-65
        /// </summary>
        [IgnoreDataMember]
        public List<int> valDefBlock
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Defence-side block list, read through SetList with 4 and reset by
                // ClearValDefBlock.
                _valDefBlock = DataSetDef.SetList<int>(_valDefBlock, 4);
                return _valDefBlock;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDefBlock = value;
            }
        }
        /// <summary>
        /// 攻撃側参照用耐性,97-98
        /// </summary>
        [IgnoreDataMember]
        public List<int> valAtkResist
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Read through SetList with 4. ClearValAtkResist resets only this attack-side
                // list, not valDefResist.
                _valAtkResist = DataSetDef.SetList<int>(_valAtkResist, 4);
                return _valAtkResist;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valAtkResist = value;
            }
        }
        /// <summary>
        /// 防御側参照用耐性,97-98
        /// </summary>
        [IgnoreDataMember]
        public List<int> valDefResist
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Reset by ClearValDefResist, independently of the attack-side resist list.
                _valDefResist = DataSetDef.SetList<int>(_valDefResist, 4);
                return _valDefResist;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDefResist = value;
            }
        }
        /// <summary>
        /// 物理魔法補正値，攻撃参照用PHYSICS,MAGIC,MEDICAL,SPECIAL
        /// </summary>
        [IgnoreDataMember]
        public int valPow
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Held as a single int, not a list. ClearValAtkDamage zeroes it together with the
                // three attack damage lists, so it belongs to that reset group.
                return _valPow;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valPow = value;
            }
        }
        /// <summary>
        /// 物理魔法補正値，防御参照用PHYSICS,MAGIC,MEDICAL,SPECIAL
        /// </summary>
        [IgnoreDataMember]
        public int valDef
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Single int reset to 0 by ClearValDefDamage, together with the three defence
                // damage lists.
                return _valDef;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDef = value;
            }
        }
        /// <summary>
        /// 攻撃側参照用ダメージ補正値
        /// </summary>
        [IgnoreDataMember]
        public List<int> valAtkDamage
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // First of three attack-side damage lists: valAtkDamage, valAtkDamage2 and
                // valAtkDamage3. Each has its own field read through SetList with 4, and all three
                // are replaced together by ClearValAtkDamage.
                _valAtkDamage = DataSetDef.SetList<int>(_valAtkDamage, 4);
                return _valAtkDamage;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valAtkDamage = value;
            }
        }
        /// <summary>
        /// 防御側参照用ダメージ補正値
        /// </summary>
        [IgnoreDataMember]
        public List<int> valDefDamage
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // First of the three defence-side damage lists, all replaced together by
                // ClearValDefDamage.
                _valDefDamage = DataSetDef.SetList<int>(_valDefDamage, 4);
                return _valDefDamage;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDefDamage = value;
            }
        }
        /// <summary>
        /// 攻撃側参照用ダメージ補正値
        /// </summary>
        [IgnoreDataMember]
        public List<int> valAtkDamage2
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Second attack-side damage list. It is kept apart from valAtkDamage, so the two
                // can hold different values for the same index.
                _valAtkDamage2 = DataSetDef.SetList<int>(_valAtkDamage2, 4);
                return _valAtkDamage2;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valAtkDamage2 = value;
            }
        }
        /// <summary>
        /// 防御側参照用ダメージ補正値
        /// </summary>
        [IgnoreDataMember]
        public List<int> valDefDamage2
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Second defence-side damage list, read through SetList with 4.
                _valDefDamage2 = DataSetDef.SetList<int>(_valDefDamage2, 4);
                return _valDefDamage2;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDefDamage2 = value;
            }
        }
        /// <summary>
        /// 攻撃側参照用ダメージ補正値
        /// </summary>
        [IgnoreDataMember]
        public List<int> valAtkDamage3
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Third attack-side damage list. It has no Clear method of its own and is reset
                // only through ClearValAtkDamage.
                _valAtkDamage3 = DataSetDef.SetList<int>(_valAtkDamage3, 4);
                return _valAtkDamage3;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valAtkDamage3 = value;
            }
        }
        /// <summary>
        /// 防御側参照用ダメージ補正値
        /// </summary>
        [IgnoreDataMember]
        public List<int> valDefDamage3
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Third defence-side damage list, reset only through ClearValDefDamage.
                _valDefDamage3 = DataSetDef.SetList<int>(_valDefDamage3, 4);
                return _valDefDamage3;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDefDamage3 = value;
            }
        }
        /// <summary>
        /// 攻撃側参照用ダメージ軽減値
        /// </summary>
        [IgnoreDataMember]
        public List<int> valAtkDamCut
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Read through SetList with 4. ClearValAtkDamCut resets this list without touching
                // the damage lists above.
                _valAtkDamCut = DataSetDef.SetList<int>(_valAtkDamCut, 4);
                return _valAtkDamCut;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valAtkDamCut = value;
            }
        }
        /// <summary>
        /// 防御側参照用ダメージ軽減値
        /// </summary>
        [IgnoreDataMember]
        public List<int> valDefDamCut
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Defence-side damage cut list, reset by ClearValDefDamCut.
                _valDefDamCut = DataSetDef.SetList<int>(_valDefDamCut, 4);
                return _valDefDamCut;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDefDamCut = value;
            }
        }
        /// <summary>
        /// 攻撃側参照用命中率
        /// </summary>
        [IgnoreDataMember]
        public List<int> valAtkAccuracy
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Read through SetList with 4 and reset by ClearValAtkAccuracy.
                _valAtkAccuracy = DataSetDef.SetList<int>(_valAtkAccuracy, 4);
                return _valAtkAccuracy;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valAtkAccuracy = value;
            }
        }
        /// <summary>
        /// 防御側参照用命中率
        /// </summary>
        [IgnoreDataMember]
        public List<int> valDefAccuracy
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Defence-side accuracy list, reset by ClearValDefAccuracy.
                _valDefAccuracy = DataSetDef.SetList<int>(_valDefAccuracy, 4);
                return _valDefAccuracy;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDefAccuracy = value;
            }
        }
        /// <summary>
        /// 攻撃側参照用回復量アップ
        /// </summary>
        [IgnoreDataMember]
        public List<int> valAtkRecovery
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Read through SetList with 4. ClearValAtkRecovery resets it independently of the
                // damage groups.
                _valAtkRecovery = DataSetDef.SetList<int>(_valAtkRecovery, 4);
                return _valAtkRecovery;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valAtkRecovery = value;
            }
        }
        /// <summary>
        /// 防御側参照用回復量アップ
        /// </summary>
        [IgnoreDataMember]
        public List<int> valDefRecovery
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Defence-side recovery list, reset by ClearValDefRecovery.
                _valDefRecovery = DataSetDef.SetList<int>(_valDefRecovery, 4);
                return _valDefRecovery;//4
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDefRecovery = value;
            }
        }
        #endregion
        #region 属性値
        /// <summary>
        /// 属性有利価
        /// </summary>
        [IgnoreDataMember]
        public int valDark
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Plain int with no default beyond the field's own. None of the Clear methods
                // touch valDark, valGap or valDeadly.
                return _valDark;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDark = value;
            }
        }
        /// <summary>
        /// 属性不利価
        /// </summary>
        [IgnoreDataMember]
        public int valGap
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                return _valGap;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valGap = value;
            }
        }
        /// <summary>
        /// 属性必殺付加値
        /// </summary>
        [IgnoreDataMember]
        public int valDeadly
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                return _valDeadly;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valDeadly = value;
            }
        }
        /// <summary>
        /// 防御側に適応する耐性
        /// </summary>
        [IgnoreDataMember]
        public int resistVal
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Stored unchecked. Like resSub and atkType, it keeps its value across Clear calls
                // until a caller assigns a new one.
                return _resistVal;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _resistVal = value;
            }
        }
        /// <summary>
        /// スキル発動時用属性耐性
        /// </summary>
        [IgnoreDataMember]
        public int resSub
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                return _resSub;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _resSub = value;
            }
        }
        /// <summary>
        /// スキル発動時用物理魔法
        /// </summary>
        [IgnoreDataMember]
        public int atkType
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                return _atkType;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _atkType = value;
            }
        }
        #endregion
        #region 攻撃終了値
        /// <summary>
        /// 獲得経験値(基礎)
        /// </summary>
        [IgnoreDataMember]
        public int addExpBase
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Reset to 0 by ClearAddVal along with the other reward values.
                return _addExpBase;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _addExpBase = value;
            }
        }
        /// <summary>
        /// 獲得ゴールド(基礎)
        /// </summary>
        [IgnoreDataMember]
        public int addGoldBase
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                return _addGoldBase;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _addGoldBase = value;
            }
        }
        /// <summary>
        /// 獲得資源(基礎)
        /// </summary>
        [IgnoreDataMember]
        public List<int> addResourceBase
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Created only when the field is null, using SetInitialize(2, 0). Unlike the
                // SetList-based lists above, an existing list is returned untouched, so an
                // assigned list of any length comes back as is.
                return _addResourceBase = _addResourceBase ?? DataSetDef.SetInitialize<int>(2, 0);
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _addResourceBase = value;
            }
        }
        /// <summary>
        /// 獲得経験値(攻撃側対象ごと)
        /// </summary>
        [IgnoreDataMember]
        public List<int> addExp
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Created when null with DataSetDef.PARTYDATA_DIVISION and 0. ClearAddVal rebuilds
                // it with the same arguments.
                return _addExp = _addExp ?? DataSetDef.SetInitialize<int>(DataSetDef.PARTYDATA_DIVISION, 0);
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _addExp = value;
            }
        }
        /// <summary>
        /// 獲得ゴールド(防御側対象ごと)
        /// </summary>
        [IgnoreDataMember]
        public int addGold
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                return _addGold;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _addGold = value;
            }
        }
        /// <summary>
        /// 獲得資源(防御側対象ごと)
        /// </summary>
        [IgnoreDataMember]
        public List<int> addResource
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // This getter does no lazy creation and returns the stored field as is. Of the
                // methods here, ClearAddVal is the one that gives it a new list.
                return _addResource;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _addResource = value;
            }
        }
        /// <summary>
        /// CalcSC023参照ダメージ合計
        /// </summary>
        [IgnoreDataMember]
        public int CalcSC023PowerTotal
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // None of the Clear methods reset this total, so it keeps its value until a caller
                // assigns a new one.
                return _CalcSC023PowerTotal;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _CalcSC023PowerTotal = value;
            }
        }
        /// <summary>
        /// CalcSC024参照ダメージ合計
        /// </summary>
        [IgnoreDataMember]
        public int CalcSC024PowerTotal
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Like CalcSC023PowerTotal, it keeps its value across Clear calls.
                return _CalcSC024PowerTotal;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _CalcSC024PowerTotal = value;
            }
        }
        /// <summary>
        /// 獲得リソースを初期化する.
        /// </summary>
        public void ClearAddVal()
        {
            // Resets the reward group in one call. The lists are rebuilt with the same arguments
            // their getters use for lazy creation, so a cleared list and a newly created one start
            // out the same.
            _addExpBase = 0;
            _addGoldBase = 0;
            _addResourceBase = DataSetDef.SetInitialize<int>(2, 0);
            // The count comes from DataSetDef.PARTYDATA_DIVISION, matching the addExp getter. A
            // different count here would give addExp a different length after a clear than on
            // first creation.
            _addExp = DataSetDef.SetInitialize<int>(DataSetDef.PARTYDATA_DIVISION, 0);
            _addGold = 0;
            // addResource has no lazy creation in its getter, so this line is what gives it a list
            // built like addResourceBase.
            _addResource = DataSetDef.SetInitialize<int>(2, 0);
        }
        /// <summary>
        /// 発動率関連を初期化する.
        /// </summary>
        public void ClearValAtkInitiative()
        {
            // Only the attack side has an initiative list, so there is no defence-side counterpart
            // to this method.
            _valAtkInitiative = DataSetDef.SetInitialize<int>(4, 0);
        }

        #region 攻防ハイトや技コスト系
        /// <summary>
        /// 命中率関連を初期化する.
        /// </summary>
        public void ClearValAtkHit()
        {
            // Uses 5, matching the SetList count in the valAtkHit getter.
            _valAtkHit = DataSetDef.SetInitialize<int>(5, 0);
        }
        public void ClearValDefHit()
        {
            // Separate from ClearValAtkHit, so each side can be reset on its own.
            _valDefHit = DataSetDef.SetInitialize<int>(5, 0);
        }
        /// <summary>
        /// 必殺関連を初期化する.
        /// </summary>
        public void ClearValAtkDeadly()
        {
            // Count 5, matching the valAtkDeadly getter.
            _valAtkDeadly = DataSetDef.SetInitialize<int>(5, 0);
        }
        public void ClearValDefHide()
        {
            // Count 5, matching the valDefHide getter.
            _valDefHide = DataSetDef.SetInitialize<int>(5, 0);
        }
        /// <summary>
        /// クリティカル関連を初期化する.
        /// </summary>
        public void ClearValAtkCritical()
        {
            // Count 5, matching the valAtkCritical getter.
            _valAtkCritical = DataSetDef.SetInitialize<int>(5, 0);
        }
        public void ClearValDefCritical()
        {
            // Count 5, matching the valDefCritical getter.
            _valDefCritical = DataSetDef.SetInitialize<int>(5, 0);
        }
        /// <summary>
        /// 防御関連を初期化する.
        /// </summary>
        public void ClearValAtkBlock()
        {
            // Count 4, matching the valAtkBlock getter.
            _valAtkBlock = DataSetDef.SetInitialize<int>(4, 0);
        }
        public void ClearValDefBlock()
        {
            // Count 4, matching the valDefBlock getter.
            _valDefBlock = DataSetDef.SetInitialize<int>(4, 0);
        }
        /// <summary>
        /// 耐性関連を初期化する.
        /// </summary>
        public void ClearValAtkResist()
        {
            // Count 4, matching the valAtkResist getter.
            _valAtkResist = DataSetDef.SetInitialize<int>(4, 0);
        }
        public void ClearValDefResist()
        {
            // Count 4, matching the valDefResist getter.
            _valDefResist = DataSetDef.SetInitialize<int>(4, 0);
        }
        #endregion
        /// <summary>
        /// ダメージ固定を初期化する.
        /// </summary>
        public void ClearValAtkDamage()
        {
            // valPow is zeroed here as well, so a damage reset clears both the scalar and the
            // three attack lists.
            _valPow = 0;
            _valAtkDamage = DataSetDef.SetInitialize<int>(4, 0);
            _valAtkDamage2 = DataSetDef.SetInitialize<int>(4, 0);
            _valAtkDamage3 = DataSetDef.SetInitialize<int>(4, 0);
        }
        public void ClearValDefDamage()
        {
            // Mirrors ClearValAtkDamage for the defence side: valDef first, then the three defence
            // lists.
            _valDef = 0;
            _valDefDamage = DataSetDef.SetInitialize<int>(4, 0);
            _valDefDamage2 = DataSetDef.SetInitialize<int>(4, 0);
            _valDefDamage3 = DataSetDef.SetInitialize<int>(4, 0);
        }
        /// <summary>
        /// ダメージ軽減を初期化する.
        /// </summary>
        public void ClearValAtkDamCut()
        {
            // Count 4, matching the valAtkDamCut getter.
            _valAtkDamCut = DataSetDef.SetInitialize<int>(4, 0);
        }
        public void ClearValDefDamCut()
        {
            // Count 4, matching the valDefDamCut getter.
            _valDefDamCut = DataSetDef.SetInitialize<int>(4, 0);
        }
        /// <summary>
        /// 回復を初期化する.
        /// </summary>
        public void ClearValAtkRecovery()
        {
            // Count 4, matching the valAtkRecovery getter.
            _valAtkRecovery = DataSetDef.SetInitialize<int>(4, 0);
        }
        public void ClearValDefRecovery()
        {
            // Count 4, matching the valDefRecovery getter.
            _valDefRecovery = DataSetDef.SetInitialize<int>(4, 0);
        }
        /// <summary>
        /// 命中を初期化する.
        /// </summary>
        public void ClearValAtkAccuracy()
        {
            // Count 4, matching the valAtkAccuracy getter.
            _valAtkAccuracy = DataSetDef.SetInitialize<int>(4, 0);
        }
        public void ClearValDefAccuracy()
        {
            // Count 4, matching the valDefAccuracy getter.
            _valDefAccuracy = DataSetDef.SetInitialize<int>(4, 0);
        }
        #endregion
        #region 前後ダメージ情報
        /// <summary>
        /// 前処理ダメージ。物理・特殊
        /// </summary>
        [IgnoreDataMember]
        public List<int> preDamage
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Created as SetInitialize(2, 0) when null and otherwise returned as stored. No
                // Clear method resets the pre and post damage and recovery lists, so a caller
                // assigns new lists to reset them.
                return _preDamage = _preDamage ?? DataSetDef.SetInitialize<int>(2, 0);
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _preDamage = value;
            }
        }

        /// <summary>
        /// 前処理回復
        /// </summary>
        [IgnoreDataMember]
        public List<int> preRecovery
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Lazily created with the same arguments as preDamage, on its own field.
                return _preRecovery = _preRecovery ?? DataSetDef.SetInitialize<int>(2, 0);
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _preRecovery = value;
            }
        }

        /// <summary>
        /// 後処理ダメージ。物理・特殊
        /// </summary>
        [IgnoreDataMember]
        public List<int> postDamage1
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Created when null like preDamage. It is kept apart from postDamage2, so the two
                // post-processing passes hold separate lists.
                return _postDamage1 = _postDamage1 ?? DataSetDef.SetInitialize<int>(2, 0);
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _postDamage1 = value;
            }
        }

        /// <summary>
        /// 後処理回復
        /// </summary>
        [IgnoreDataMember]
        public List<int> postRecovery1
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Lazily created with SetInitialize(2, 0) on first read.
                return _postRecovery1 = _postRecovery1 ?? DataSetDef.SetInitialize<int>(2, 0);
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _postRecovery1 = value;
            }
        }

        /// <summary>
        /// 後処理ダメージ。物理・特殊
        /// </summary>
        [IgnoreDataMember]
        public List<int> postDamage2
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Second post-processing damage list, created when null with SetInitialize(2, 0).
                return _postDamage2 = _postDamage2 ?? DataSetDef.SetInitialize<int>(2, 0);
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _postDamage2 = value;
            }
        }

        /// <summary>
        /// 後処理回復
        /// </summary>
        [IgnoreDataMember]
        public List<int> postRecovery2
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Second post-processing recovery list, created when null like postRecovery1.
                return _postRecovery2 = _postRecovery2 ?? DataSetDef.SetInitialize<int>(2, 0);
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _postRecovery2 = value;
            }
        }
        #endregion


        /// <summary>
        /// B0106。アイテム使用。
        /// </summary>
        [IgnoreDataMember]
        public bool flgB0106
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Reset to false by ClearWorkFlg.
                return _flgB0106;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _flgB0106 = value;
            }
        }

        /// <summary>
        /// C0117,C0118。本編敵召喚。
        /// </summary>
        [IgnoreDataMember]
        public int switchC0117C0118
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Held as an int, not a bool. ClearWorkFlg sets it back to 0.
                return _switchC0117C0118;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _switchC0117C0118 = value;
            }
        }

        /// <summary>
        /// B1206
        /// </summary>
        [IgnoreDataMember]
        public bool flgB1206
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Not reset by ClearWorkFlg, so it stays set across that call until assigned
                // false.
                return _flgB1206;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _flgB1206 = value;
            }
        }
        /// <summary>
        /// B1206
        /// </summary>
        [IgnoreDataMember]
        public int valB1206
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Also left alone by ClearWorkFlg, so it keeps its value with flgB1206.
                return _valB1206;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _valB1206 = value;
            }
        }

        /// <summary>
        /// スキル削除です。
        /// </summary>
        [IgnoreDataMember]
        public bool flgDelSkill
        {
            get     //取得アクセサ（プロパティ参照時に呼び出し）
            {
                // Reset to false by ClearWorkFlg.
                return _flgDelSkill;
            }
            set     //設定アクセサ（プロパティ設定時に呼び出し）
            {
                _flgDelSkill = value;
            }
        }

        /// <summary>
        /// Flg系をクリアします。
        /// </summary>
        public void ClearWorkFlg()
        {
            // Clears flgB0106, switchC0117C0118 and flgDelSkill only. flgB1206, valB1206 and
            // flgSE010 keep their values.
            _flgB0106 = false;
            _switchC0117C0118 = 0;
            _flgDelSkill = false;
        }



        /// <summary>
        /// スロット配置数を指定する[軌跡]
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA001
        {
            get
            {
                // SetList is given 2, and the next two lines index [0] and [1]. The list that
                // comes back must therefore hold at least two entries, or the indexer throws
                // ArgumentOutOfRangeException.
                _CalcSA001 = DataSetDef.SetList<int>(_CalcSA001, 2);
                // Math.Max raises negatives to 0 and Math.Min then caps the value, so entry 0
                // stays within 0 to 999999. For example, -5 reads as 0 and 1200000 reads as
                // 999999. The clamped value is written back into the list.
                _CalcSA001[0] = System.Math.Min(999999, System.Math.Max(0, _CalcSA001[0]));
                // Math.Min(0, Math.Max(0, x)) is 0 for every x, so entry 1 always reads as 0,
                // whatever was stored.
                _CalcSA001[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA001[1]));
                return _CalcSA001;
            }
            set
            {
                // Assigned values are not clamped here. The next read rewrites any out-of-range
                // entries in place, and so does a direct write into the list followed by a read.
                _CalcSA001 = value;
            }
        }
        /// <summary>
        /// 空いているスロット配置数を指定する
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA002
        {
            get
            {
                _CalcSA002 = DataSetDef.SetList<int>(_CalcSA002, 2);
                // Entry 0 is kept within 0 to 1000. For example, 1500 becomes 1000.
                _CalcSA002[0] = System.Math.Min(1000, System.Math.Max(0, _CalcSA002[0]));
                _CalcSA002[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA002[1]));
                return _CalcSA002;
            }
            set
            {
                _CalcSA002 = value;
            }
        }
        /// <summary>
        /// 前回消費のスロット配置数を指定する
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA003
        {
            get
            {
                _CalcSA003 = DataSetDef.SetList<int>(_CalcSA003, 2);
                // Both bounds are 0 for both entries, so after any read this list holds 0 and 0.
                _CalcSA003[0] = System.Math.Min(0, System.Math.Max(0, _CalcSA003[0]));
                _CalcSA003[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA003[1]));
                return _CalcSA003;
            }
            set
            {
                _CalcSA003 = value;
            }
        }
        /// <summary>
        /// 記憶データの格納[bs_01116][01]
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA004
        {
            get
            {
                _CalcSA004 = DataSetDef.SetList<int>(_CalcSA004, 2);
                // Entry 0 is kept within 0 to 9999.
                _CalcSA004[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSA004[0]));
                _CalcSA004[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA004[1]));
                return _CalcSA004;
            }
            set
            {
                _CalcSA004 = value;
            }
        }
        /// <summary>
        /// カリン用フラグ[12672]
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA005
        {
            get
            {
                _CalcSA005 = DataSetDef.SetList<int>(_CalcSA005, 2);
                // Both entries are clamped to the range 0 to 0, so they always read as 0.
                _CalcSA005[0] = System.Math.Min(0, System.Math.Max(0, _CalcSA005[0]));
                _CalcSA005[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA005[1]));
                return _CalcSA005;
            }
            set
            {
                _CalcSA005 = value;
            }
        }
        /// <summary>
        /// カウンター作動制限じか連続作動時に変更
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA006
        {
            get
            {
                _CalcSA006 = DataSetDef.SetList<int>(_CalcSA006, 2);
                // Both entries always read as 0 after the clamp.
                _CalcSA006[0] = System.Math.Min(0, System.Math.Max(0, _CalcSA006[0]));
                _CalcSA006[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA006[1]));
                return _CalcSA006;
            }
            set
            {
                _CalcSA006 = value;
            }
        }
        /// <summary>
        /// アトラクターシステムグループ合計
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA007
        {
            get
            {
                _CalcSA007 = DataSetDef.SetList<int>(_CalcSA007, 2);
                // Both entries always read as 0 after the clamp.
                _CalcSA007[0] = System.Math.Min(0, System.Math.Max(0, _CalcSA007[0]));
                _CalcSA007[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA007[1]));
                return _CalcSA007;
            }
            set
            {
                _CalcSA007 = value;
            }
        }
        /// <summary>
        /// ブレス毒ポイント減少率
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA008
        {
            get
            {
                _CalcSA008 = DataSetDef.SetList<int>(_CalcSA008, 2);
                // Entry 0 is kept within 0 to 30. For example, 45 reads as 30 and -3 as 0.
                _CalcSA008[0] = System.Math.Min(30, System.Math.Max(0, _CalcSA008[0]));
                _CalcSA008[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA008[1]));
                return _CalcSA008;
            }
            set
            {
                _CalcSA008 = value;
            }
        }
        /// <summary>
        /// 憎悪量増減変化
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA009
        {
            get
            {
                _CalcSA009 = DataSetDef.SetList<int>(_CalcSA009, 2);
                // Entry 0 is kept within 0 to 10000. For example, 20000 reads as 10000.
                _CalcSA009[0] = System.Math.Min(10000, System.Math.Max(0, _CalcSA009[0]));
                // Unlike the slots above, entry 1 has a real upper bound,
                // DataSetDef.MAX_BATTLESKILLWORK_CALC, and a lower bound of 0.
                _CalcSA009[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_CALC, System.Math.Max(0, _CalcSA009[1]));
                return _CalcSA009;
            }
            set
            {
                _CalcSA009 = value;
            }
        }
        /// <summary>
        /// 隠密の作動度を設定する
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA010
        {
            get
            {
                _CalcSA010 = DataSetDef.SetList<int>(_CalcSA010, 2);
                // Entry 0 ranges over 0 to 10000, the same as CalcSA009.
                _CalcSA010[0] = System.Math.Min(10000, System.Math.Max(0, _CalcSA010[0]));
                // Entry 1 is capped at DataSetDef.MAX_BATTLESKILLWORK_CALC.
                _CalcSA010[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_CALC, System.Math.Max(0, _CalcSA010[1]));
                return _CalcSA010;
            }
            set
            {
                _CalcSA010 = value;
            }
        }
        /// <summary>
        /// アナライズの継続ターン数を設定する（解析終了に必要な経過ターン数を格納）
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA011
        {
            get
            {
                _CalcSA011 = DataSetDef.SetList<int>(_CalcSA011, 2);
                // Entry 0 is kept within 0 to 10000.
                _CalcSA011[0] = System.Math.Min(10000, System.Math.Max(0, _CalcSA011[0]));
                // Entry 1 is capped at DataSetDef.MAX_BATTLESKILLWORK_CALC, like CalcSA009 through
                // CalcSA012.
                _CalcSA011[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_CALC, System.Math.Max(0, _CalcSA011[1]));
                return _CalcSA011;
            }
            set
            {
                _CalcSA011 = value;
            }
        }
        /// <summary>
        /// アナライズの解析済み憎悪量を設定する
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA012
        {
            get
            {
                _CalcSA012 = DataSetDef.SetList<int>(_CalcSA012, 2);
                // Entry 0 is kept within 0 to 10000.
                _CalcSA012[0] = System.Math.Min(10000, System.Math.Max(0, _CalcSA012[0]));
                // Entry 1 uses the same DataSetDef.MAX_BATTLESKILLWORK_CALC cap as the three slots
                // before it.
                _CalcSA012[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_CALC, System.Math.Max(0, _CalcSA012[1]));
                return _CalcSA012;
            }
            set
            {
                _CalcSA012 = value;
            }
        }
        /// <summary>
        /// 狙撃モード（補正値）[12679]
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA013
        {
            get
            {
                _CalcSA013 = DataSetDef.SetList<int>(_CalcSA013, 2);
                // Entry 0 is kept within 0 to 9999, and entry 1 always reads as 0.
                _CalcSA013[0] = System.Math.Min(9999, System.Math.Max(0, _CalcSA013[0]));
                _CalcSA013[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA013[1]));
                return _CalcSA013;
            }
            set
            {
                _CalcSA013 = value;
            }
        }


        /// <summary>
        /// レジデンテ用のフラグ [17522][018500]
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA014
        {
            get
            {
                _CalcSA014 = DataSetDef.SetList<int>(_CalcSA014, 2);
                // Entry 0 is kept within 0 to 2000. For example, 2500 reads as 2000.
                _CalcSA014[0] = System.Math.Min(2000, System.Math.Max(0, _CalcSA014[0]));
                _CalcSA014[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA014[1]));
                return _CalcSA014;
            }
            set
            {
                _CalcSA014 = value;
            }
        }


        /// <summary>
        /// 補正値一時保存用
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA015
        {
            get
            {
                _CalcSA015 = DataSetDef.SetList<int>(_CalcSA015, 2);
                // Same 0 to 2000 range as CalcSA014, and entry 1 is again forced to 0.
                _CalcSA015[0] = System.Math.Min(2000, System.Math.Max(0, _CalcSA015[0]));
                _CalcSA015[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA015[1]));
                return _CalcSA015;
            }
            set
            {
                _CalcSA015 = value;
            }
        }
        /// <summary>
        /// 吸収率一時保存用
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcSA016
        {
            get
            {
                _CalcSA016 = DataSetDef.SetList<int>(_CalcSA016, 2);
                // Entry 0 is kept within 0 to 2000. For example, 3000 reads as 2000 and -1 as 0.
                _CalcSA016[0] = System.Math.Min(2000, System.Math.Max(0, _CalcSA016[0]));
                _CalcSA016[1] = System.Math.Min(0, System.Math.Max(0, _CalcSA016[1]));
                return _CalcSA016;
            }
            set
            {
                _CalcSA016 = value;
            }
        }
    }
}
