/*
 * Holds the working state of one battle skill command during damage calculation: BTLCommand
 * carries the attacker and target divisions, the active skill, both parties, drop buffers and
 * gauge lists. Its defDataList holds BTLDefDataList entries, each grouping per-target BTLDefData
 * results with a recovery list. defDataList, effectProc and effectProcIndex are all sized by
 * DataSetDef.ACTIVESKILLDATASET_EFFECT, so one effect slot index addresses all three.
 * SetEffectProcIndex orders the skill's effects by hierarchy, and InitDefDataList resets per-pass
 * state while keeping attacker, target, skill and drops so the calculation can run again. The copy
 * constructor shares most references with its source, so changes made through one show through the
 * other.
 */
using System.Collections.Generic;
using SkillConfig;

// 戦闘計算に使うDataSet
namespace DataSet
{
    public partial class BattleSkillWork : DataSetBase
    {
        /// <summary>
        /// Per-target scratch record for one damage calculation. Only ListCri, ListBlo, ListRes and
        /// flgA0000 lack IgnoreDataMember, so they are the only fields that data-contract
        /// serialization would write; every other field is set by the constructors and Init
        /// methods.
        /// </summary>
        public class BTLDefData
        {
            /// <summary>
            /// Defending division this record describes; it is left null by the parameterless
            /// constructor and set from defDiv by the two-argument one, together with tarParty.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public DivisionData def = null;
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public PartyData tarParty = null;

            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public bool friendlyAttack = false;

            /// <summary>
            /// Damage lists are created by the InitDamage methods with a size argument of 1.
            /// damageHP, checkMiss, damageMP and damageAdd start from 0, while damageCounter and
            /// damageSuicide start from -1, so code reading them must treat -1 as a starting value
            /// distinct from zero damage.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> damageHP = null;
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> checkMiss = null;
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> damageMP = null;

            /// <summary>
            /// damageSub is a fresh empty list in both constructors and has no Init method of its
            /// own, so it is reset only by constructing a new record.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<AttributeDamageList> damageSub = null;

            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> damageCounter = null;
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> damageAdd = null;
            /// <summary>
            /// Plain int reset to 0 by both constructors; no Init method touches it, so it keeps
            /// its value across InitDamage calls.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public int damageYM = 0;                                    //（A0201,A0202,A0203.a,b e, h）//C0118も？ このスキルで使用しているもの
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> damageSuicide = null;
            /// <summary>
            /// Reset to 0 together with damageSuicide inside InitDamageSuicide, so the list and its
            /// type always restart as a pair.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public int damageSuicideType = 0;

            /// <summary>
            /// Outcome flags of the hit and critical checks for this target; hit, critical and
            /// deadlyVal all start false or 0 in both constructors.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public bool hit = false;
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public bool critical = false;
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public int deadlyVal = 0;

            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public bool block = false;             //ブロックエフェクトがかかるダメージ時にtrue 戦闘リザルトで使うだけ
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public bool resist = false;            //レジストエフェクトがかかるダメージ時にtrue 戦闘リザルトで使うだけ
            /// <summary>
            /// 0.0.0.1 追加属性。攻撃結果
            /// </summary>
            public List<bool> ListCri = null;
            /// <summary>
            /// 0.0.0.1 追加属性。攻撃結果
            /// </summary>
            public List<bool> ListBlo = null;
            /// <summary>
            /// 0.0.0.1 追加属性。攻撃結果
            /// </summary>
            public List<bool> ListRes = null;

            /// <summary>
            /// -1 means no attribute has been set yet. Following the note, a TABLE_ATTRIBUTE index
            /// of 0 is stored as 1 and an index of 4 as 5, which keeps 0 unused.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public int attri = -1;                              //攻撃側の属性 （SkillConst.TABLE_ATTRIBUTEのインデックス＋１を使うこと 0使わないから）
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public DOUBLE attriAtkVal = (DOUBLE)0.0d;                          //攻撃側の属性相性補正値
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public DOUBLE attriDefVal = (DOUBLE)0.0d;                          //被ダメージ側の属性相性補正値
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public int attriVal = 10;                                               //取得した属性との相性値（MASTERDATA_BT_BATTLEATTRIBUTE.JSONの値を取得して格納）

            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public int b0302Val = 0;                          //A0201,A0202,A0203.a,b e, hで使用するB0302の固定値が入る

            /// <summary>
            /// condFlg and tribeFlg are each built by DataSetDef.SetInitialize with a size argument
            /// of 20 and the value false in both constructors.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<bool> condFlg = null;      //条件フラグの使途
            /// <summary>
            /// 0.0.0.2 アディショナルスキルの全体攻撃で再攻撃を防ぐフラグ
            /// </summary>
            public bool flgA0000 = false;

            /// <summary>
            /// Indexed by SkillConst.BATTLECALCF_NEGATE values; RUNNegateSkill reads the ENDBATTLE,
            /// B1900 and B1901 entries, so the list must reach those indices before that property
            /// or CHECKDELNegateSkill is used.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]
            public List<NegateSkill> negateSkill = null;

            /// <summary>
            /// Starts as a new empty list in both constructors.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember] //　使途：アディショナルスキル論理積制御　1部位のみ（3箇所あり）までで、再起処理をしていない
            public List<string> execId = null;

            [System.Runtime.Serialization.IgnoreDataMember]
            public int attType = -1;
            /// <summary>
            /// Intermediate values of the damage formula (rolls, power, coefficients, up and down
            /// adjustments, chain bonus, random value); both constructors zero them all, with
            /// attType starting at -1.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]       //各種ブロック共用する
            public int hitRoll = 0;
            [System.Runtime.Serialization.IgnoreDataMember]
            public int criRoll = 0;
            [System.Runtime.Serialization.IgnoreDataMember]
            public int powValue = 0;
            [System.Runtime.Serialization.IgnoreDataMember]
            public DOUBLE skillCoeff = 0f;
            [System.Runtime.Serialization.IgnoreDataMember]
            public int hitValue = 0;
            [System.Runtime.Serialization.IgnoreDataMember]
            public int criValue = 0;
            [System.Runtime.Serialization.IgnoreDataMember]
            public int tribeCoeff = 0;
            [System.Runtime.Serialization.IgnoreDataMember]
            public int damageUp1 = 0;
            [System.Runtime.Serialization.IgnoreDataMember]
            public int damageDown1 = 0;
            [System.Runtime.Serialization.IgnoreDataMember]
            public int damageUp2 = 0;
            [System.Runtime.Serialization.IgnoreDataMember]
            public int damageDown2 = 0;
            [System.Runtime.Serialization.IgnoreDataMember]
            public int chainBonus = 0;
            [System.Runtime.Serialization.IgnoreDataMember]
            public int rndValue = 0;
            [System.Runtime.Serialization.IgnoreDataMember]
            public List<bool> tribeFlg = null;
            [System.Runtime.Serialization.IgnoreDataMember]       //直接再攻撃する場合は、tribeFlgを0.0.0.1で使用するための処理を追加したため、状態を保持しておく
            public bool weaknessFlg = false;


            /// <summary>
            /// Builds a record with no target: def and tarParty are null, every damage list is
            /// recreated through its Init method, and ListCri, ListBlo and ListRes are built with a
            /// size argument of 1 and the value false.
            /// </summary>
            public BTLDefData()   //ダメージ計算できる状態で
            {
                def = null;
                tarParty = null;

                friendlyAttack = false;
                InitDamageHP();
                InitCheckMiss();
                InitDamageMP();
                damageSub = new List<AttributeDamageList>();
                InitDamageCounter();
                InitDamageAdd();
                damageYM = 0;
                InitDamageSuicide();
                hit = false;
                critical = false;
                deadlyVal = 0;
                block = false;
                resist = false;
                ListCri = DataSetDef.SetInitialize(1, false);
                ListBlo = DataSetDef.SetInitialize(1, false);
                ListRes = DataSetDef.SetInitialize(1, false);
                attri = -1;
                attriAtkVal = (DOUBLE)0.0d;
                attriDefVal = (DOUBLE)0.0d;
                attriVal = 10;
                b0302Val = 0;
                condFlg = DataSetDef.SetInitialize(20, false);
                negateSkill = DataSetDef.SetList(negateSkill, DataSetDef.BATTLECALCF_NEGATE);
                flgA0000 = false;

                execId = new List<string>();

                attType = -1;
                hitRoll = 0;
                criRoll = 0;
                powValue = 0;
                skillCoeff = 0f;
                hitValue = 0;
                criValue = 0;
                tribeCoeff = 0;
                damageUp1 = 0;
                damageDown1 = 0;
                damageUp2 = 0;
                damageDown2 = 0;
                chainBonus = 0;
                rndValue = 0;
                tribeFlg = DataSetDef.SetInitialize(20, false);
                //直接再攻撃する場合は、tribeFlgを0.0.0.1で使用するための処理を追加したため、状態を保持しておく
                weaknessFlg = false;
            }

            /// <summary>
            /// Resets the damage lists, affinity values, negate list and formula intermediates to
            /// the same starting values as the parameterless constructor, and binds the record to
            /// defDiv and tarPd from the start.
            /// </summary>
            public BTLDefData(DivisionData defDiv, PartyData tarPd)   //targetを指定しておく
            {
                def = defDiv;
                tarParty = tarPd;
                friendlyAttack = false;
                InitDamageHP();
                InitCheckMiss();
                InitDamageMP();
                damageSub = new List<AttributeDamageList>();
                InitDamageCounter();
                InitDamageAdd();
                damageYM = 0;
                InitDamageSuicide();
                hit = false;
                critical = false;
                deadlyVal = 0;
                block = false;
                resist = false;
                attri = -1;
                attriAtkVal = (DOUBLE)0.0d;
                attriDefVal = (DOUBLE)0.0d;
                attriVal = 10;
                b0302Val = 0;
                condFlg = DataSetDef.SetInitialize(20, false);
                negateSkill = DataSetDef.SetList(negateSkill, DataSetDef.BATTLECALCF_NEGATE);
                flgA0000 = false;

                execId = new List<string>();

                attType = -1;
                hitRoll = 0;
                criRoll = 0;
                powValue = 0;
                skillCoeff = 0f;
                hitValue = 0;
                criValue = 0;
                tribeCoeff = 0;
                damageUp1 = 0;
                damageDown1 = 0;
                damageUp2 = 0;
                damageDown2 = 0;
                chainBonus = 0;
                rndValue = 0;
                tribeFlg = DataSetDef.SetInitialize(20, false);
                //直接再攻撃する場合は、tribeFlgを0.0.0.1で使用するための処理を追加したため、状態を保持しておく
                weaknessFlg = false;
            }


            /// <summary>
            /// Public, so callers can restart damageHP alone without constructing a new record; the
            /// field is reassigned from DataSetDef.SetInitialize with size 1 and value 0.
            /// </summary>
            public void InitDamageHP()
            {
                damageHP = DataSetDef.SetInitialize(1, 0);
            }

            /// <summary>
            /// Restarts checkMiss with size 1 and value 0, independently of the damage lists.
            /// </summary>
            public void InitCheckMiss()
            {
                checkMiss = DataSetDef.SetInitialize(1, 0);
            }

            /// <summary>
            /// Restarts damageMP with size 1 and value 0.
            /// </summary>
            public void InitDamageMP()
            {
                damageMP = DataSetDef.SetInitialize(1, 0);
            }




            /// <summary>
            /// Uses -1 as the fill value, unlike the HP and MP lists which use 0.
            /// </summary>
            public void InitDamageCounter()
            {
                damageCounter = DataSetDef.SetInitialize(1, -1);
            }

            /// <summary>
            /// Restarts damageAdd with size 1 and value 0.
            /// </summary>
            public void InitDamageAdd()
            {
                damageAdd = DataSetDef.SetInitialize(1, 0);
            }

            /// <summary>
            /// Resets both damageSuicide (value -1) and damageSuicideType (0), so a stale type
            /// never pairs with a fresh list.
            /// </summary>
            public void InitDamageSuicide()
            {
                damageSuicide = DataSetDef.SetInitialize(1, -1);
                damageSuicideType = 0;
            }

            /// <summary>
            /// Returns a code from the negate-skill entries, tested in order: 1 when the ENDBATTLE
            /// entry has CheckRun and flgEnable set; 2 when B1900 has CheckRun and flgEnable but
            /// B1901 has not run; 3 when B1900 has both and B1901 has also run; otherwise 0.
            /// Example: ENDBATTLE running but disabled, B1900 running and enabled, and B1901 not
            /// running gives 2. ENDBATTLE wins over the B1900 cases because it is tested first.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]
            public int RUNNegateSkill
            {
                get
                {
                    // ENDBATTLE needs both CheckRun and flgEnable; CheckRun alone falls through to
                    // the B1900 tests.
                    if ((negateSkill[(int)SkillConst.BATTLECALCF_NEGATE.ENDBATTLE].CheckRun) && (negateSkill[(int)SkillConst.BATTLECALCF_NEGATE.ENDBATTLE].flgEnable))
                    {
                        return 1;
                    }
                    else if ((!negateSkill[(int)SkillConst.BATTLECALCF_NEGATE.B1901].CheckRun) && (negateSkill[(int)SkillConst.BATTLECALCF_NEGATE.B1900].CheckRun) && (negateSkill[(int)SkillConst.BATTLECALCF_NEGATE.B1900].flgEnable))
                    {
                        // B1900 is running and enabled while B1901 has not run.
                        return 2;
                    }
                    else if ((negateSkill[(int)SkillConst.BATTLECALCF_NEGATE.B1901].CheckRun) && (negateSkill[(int)SkillConst.BATTLECALCF_NEGATE.B1900].CheckRun) && (negateSkill[(int)SkillConst.BATTLECALCF_NEGATE.B1900].flgEnable))
                    {
                        // B1900 is running and enabled and B1901 has also run; B1901's flgEnable
                        // is not consulted in any branch.
                        return 3;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// True only for codes 1 and 2; code 3 (B1901 also run) and 0 give false. The getter
            /// reads RUNNegateSkill up to twice, re-evaluating the entries each time.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]
            public bool CHECKDELNegateSkill
            {
                get
                {
                    if ((RUNNegateSkill == 1) || (RUNNegateSkill == 2))
                    {
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// Calls Init on every entry in place, keeping the same list object and its length.
            /// </summary>
            public void ClearNegateSkill()
            {
                negateSkill.ForEach(a => { a.Init(); });
            }
        }

        /// <summary>
        /// Groups per-target BTLDefData records with a recovery list; BTLCommand builds its
        /// defDataList of these with DataSetDef.ACTIVESKILLDATASET_EFFECT as the size argument.
        /// </summary>
        public class BTLDefDataList
        {
            [System.Runtime.Serialization.IgnoreDataMember]
            public List<BTLDefData> defData = null;          //AS1つ毎に攻撃対象側の計算に使う情報
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> recovery = null;                           //回復量保持

            /// <summary>
            /// Delegates to Init, so a new object and a reset one start out identical.
            /// </summary>
            public BTLDefDataList()
            {
                Init();
            }

            public void Init()
            {
                // defData is left null, so callers must create the target list before adding
                // records; recovery is built with a size argument of 2 and the value 0.
                defData = null;
                recovery = DataSetDef.SetInitialize(2, 0);
            }

            public void InitRecovery()
            {
                // Rewrites the values of the existing recovery list through SetList2Val instead of
                // reassigning the field, so code holding this recovery reference keeps seeing the
                // same object; defData is not touched.
                DataSetDef.SetList2Val(recovery, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
            }
        }


        public partial class BTLCommand
        {

            /// <summary>
            /// Attacking division; the skill constructor reads atk to pick the attacking party and
            /// to reach atk.units[0], and SetEffectProcIndex and SetPower_A0701A0702 read it as
            /// well.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public DivisionData atk = null;                                 //攻撃側
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public DivisionData atkdef = null;                              //攻撃した側にスキルが当たる場合に使うための対象の情報（重複チェックの為に使用）
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public DivisionData def = null;                                 //ダメージ計算する側の情報
            /// <summary>
            /// def2 and def3 are null after the skill constructor and Init; the copy constructor
            /// takes them only from cmd, since it has no parameters for them.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public DivisionData def2 = null;                                //攻撃した側にスキルが当たる場合に使って紐づいた対象
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<DivisionData> def3 = null;                          //攻撃した側にスキルが当たる場合に使って紐づいた対象

            /// <summary>
            /// Its datas.effect list drives both SetEffectProcIndex and GetEffect_A0701A0702.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する

            public ActiveSkillData asd = null;                          //ダメージ計算で使うアクティブスキルの情報
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する

            public int asdLevel = 0;                                                //ダメージ計算で使うアクティブスキルのレベル
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する

            public int asdAttri = 0;  //スキルの属性

            /// <summary>
            /// SetEffectProcIndex builds its own local SkillDataControl with the same name and
            /// leaves this field unchanged.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public SkillConfig.SkillDataControl skills = null;         //スキルしようで参照するコンフィグ部分
            /// <summary>
            /// effectProc and effectProcIndex are both built with ACTIVESKILLDATASET_EFFECT
            /// entries; effectProcIndex uses -1 for unfilled slots, which SetEffectProcIndexGetMin
            /// relies on because -1 never equals a skill index.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> effectProc = null;                                        //割り込み効果対応で使う
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する

            public List<int> effectProcIndex = null;                             //割り込み効果対応で使う


            /// <summary>
            /// Rebuilt by InitDefDataList; the copy constructor reuses the source's list when it is
            /// non-empty, so commands branched from one another share the same BTLDefDataList
            /// objects.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<BTLDefDataList> defDataList = null;  //配下にAS1つ毎に攻撃対象側の計算に使う情報が含まれるため、探索ブロックが分岐する可能性がある場合は、このリストを分岐させた数分保持しておく（都度コンストしない）


            /// <summary>
            /// pdatk and pddef are taken from UserDataSet.Save.partys: the player party when the
            /// division's PLAYER flag is set, otherwise enemy[partyIndex]. Example: an enemy
            /// attacker with partyIndex 2 gets partys.enemy[2].
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public PartyData pdatk = null;                        //攻撃側パーティの情報
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public PartyData pddef = null;                      //攻撃対象側パーティの情報
            /// <summary>
            /// flgSB001003 and flgSB002 are cleared by InitDefDataList, but flgSC018 survives it
            /// and is cleared only by Init and the skill constructor.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public bool flgSB001003 = false;                                         //SB1003チェック用フラグ
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public bool flgSB002 = false;                                               //SB002チェック用フラグ
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public bool flgSC018 = false;                                               //SC018で使う一時的にドロップを保持するフラグ
            /// <summary>
            /// All drop fields start null in the skill constructor and in Init and are shared by
            /// reference in the copy constructor; InitDefDataList leaves them alone, so drops
            /// gathered earlier survive a re-run.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> dropFrame = null;                                    //ドロップを保持するフレーム数

            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<DropDataSet> dropData = null;                           //ドロップ（報酬）用　事前に報酬に使う用の情報は取得しておく
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<DropItem> dropDataItem = null;                           //ドロップ保持（アイテム）一時保管用
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> dropRateItem = null;                                    //ドロップ保持（アイテム）一時保管用
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<DropItem> dropDataEquip = null;                      //ドロップ保持（装備）一時保管用
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> dropRateEquip = null;                              //ドロップ保持（装備）一時保管用
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<DropItem> drop = null;                                      //ドロップ（アイテム）データ
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<UnitData> dropEquip = null;                             //ドロップ（装備品）データ

            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public int attackType = 0;

            /// <summary>
            /// flgA0000, parA0000 and divA0000 are set to false and new empty lists by the skill
            /// constructor, copied by reference in the copy constructor, and not touched by Init or
            /// InitDefDataList.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public bool flgA0000 = false;
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<PartyData> parA0000 = null;
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<DivisionData> divA0000 = null;

            /// <summary>
            /// Reset to 0 by the skill constructor, Init and InitDefDataList, and copied from the
            /// source in the copy constructor.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public int hits = 0;
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public int hitMembers = 0;
            /// <summary>
            /// addGauge and both gauge scale lists are replaced by new empty lists on each reset;
            /// the copy constructor shares the source's lists.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> addGauge = null;
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<float> atkGaugeScale = null;
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<float> defGaugeScale = null;

            /// <summary>
            /// Built with a size argument of 4 and the value 0 on every reset.
            /// </summary>
            [System.Runtime.Serialization.IgnoreDataMember]   //ダメージ計算中に生成し破棄する
            public List<int> CalcSB006 = null;

            /// <summary>
            /// Skill id sets held per instance; every constructor runs these field initializers, so
            /// each BTLCommand gets its own lists. C0117 appears in both CheckPowerCount and
            /// CheckCCount.
            /// </summary>
            List<string> CheckTotalSkillId = new List<string>() { "SC062" };
            List<string> CheckPowerCount = new List<string>() { "C0117" };
            List<string> CheckABCount = new List<string>() { "B0207",
                                                                              "B0301",
                                                                              "B0302",
                                                                              "B0105",
                                                                              "B0106",
                                                                              "B0108",
                                                                              "B0109",
                                                                              "B0110",
                                                                              "B0102",
                                                                              "B0501",
                                                                              "B0502",
                                                                              "B0601",
                                                                              "B0602" };
            List<string> CheckCCount = new List<string>() { "C0101",
                                                                                "C0102",
                                                                                "C0103",
                                                                                "C0104",
                                                                                "C0105",
                                                                                "C0106",
                                                                                "C0107",
                                                                                "C0108",
                                                                                "C0109",
                                                                                "C0110",
                                                                                "C0111",
                                                                                "C0112",
                                                                                "C0113",
                                                                                "C0114",
                                                                                "C0115",
                                                                                "C0116",
                                                                                "C0117",
                                                                                "C0118",
                                                                                "C0201",
                                                                                "C0202",
                                                                                "C0203",
                                                                                "C0204",
                                                                                "C0205",
                                                                                "C0206",
                                                                                "C0207",
                                                                                "C0208",
                                                                                "C0301",
                                                                                "C0302",
                                                                                "C0401",
                                                                                "C0402",
                                                                                "C0501",
                                                                                "C0502",
                                                                                "C0503",
                                                                                "C0601",
                                                                                "C0602",
                                                                                "C0603",
                                                                                "C0604",
                                                                                "C0605",
                                                                                "C0606",
                                                                                "C0701",
                                                                                "C0702",
                                                                                "C0703",
                                                                                "C0704",
                                                                                "C0705",
                                                                                "C0706",
                                                                                "C0707",
                                                                                "C1001" };

            /// <summary>
            /// Leaves the command empty through Init: no attacker, target or skill, and skills
            /// null; parA0000 and divA0000 stay at their field default null because Init does not
            /// set them.
            /// </summary>
            public BTLCommand()    //ダメージ計算できる状態
            {
                Init();
            }

            /// <summary>
            /// Builds a ready command for one attacker, target and skill: fresh defDataList,
            /// effectProc and effectProcIndex sized by ACTIVESKILLDATASET_EFFECT, a new
            /// SkillDataControl, both parties looked up from the save data, empty drop and gauge
            /// state, and new empty A0000 lists.
            /// </summary>
            public BTLCommand(DivisionData atkDiv, DivisionData atkdefDiv, DivisionData defDiv, ActiveSkillData useSkill, int useSkillLevel)
            {
                atk = atkDiv;
                atkdef = atkdefDiv;
                def = defDiv;
                def2 = null;
                def3 = null;

                defDataList = DataSetDef.SetInitialize<BTLDefDataList>(DataSetDef.ACTIVESKILLDATASET_EFFECT);

                asd = useSkill;
                asdLevel = useSkillLevel;
                skills = new SkillConfig.SkillDataControl();
                effectProc = DataSetDef.SetInitialize<int>(DataSetDef.ACTIVESKILLDATASET_EFFECT, 0);
                effectProcIndex = DataSetDef.SetInitialize<int>(DataSetDef.ACTIVESKILLDATASET_EFFECT, -1);
                pdatk = atk.PLAYER ? UserDataSet.Save.partys.player : UserDataSet.Save.partys.enemy[atk.partyIndex];
                pddef = def.PLAYER ? UserDataSet.Save.partys.player : UserDataSet.Save.partys.enemy[defDiv.partyIndex];
                flgSB001003 = false;
                flgSB002 = false;
                flgSC018 = false;
                dropFrame = null;
                dropData = null;
                dropDataItem = null;
                dropRateItem = null;
                dropDataEquip = null;
                dropRateEquip = null;
                drop = null;
                dropEquip = null;
                attackType = 0;
                if ((atk != null) && (atk.index > DataSetDef.NONINDEX))
                {
                    // Calls ClearSA on the first unit's work of the attacker, but only when atk's
                    // index is above DataSetDef.NONINDEX.
                    atk.units[0].work.ClearSA();
                }

                flgA0000 = false;
                parA0000 = new List<PartyData>();
                divA0000 = new List<DivisionData>();
                hits = 0;
                addGauge = new List<int>();
                atkGaugeScale = new List<float>();
                defGaugeScale = new List<float>();
                CalcSB006 = DataSetDef.SetInitialize<int>(4, 0);
            }

            /// <summary>
            /// Makes a branch of cmd: each division argument replaces cmd's value when non-null,
            /// otherwise cmd's is kept. defDataList and effectProc fall back to new lists only when
            /// cmd's are null or empty, effectProcIndex and skills only when null, and pdatk and
            /// pddef are looked up from the save data only when cmd's are null. Drops, A0000 state,
            /// gauges and CalcSB006 are the same objects as in cmd.
            /// </summary>
            public BTLCommand(BTLCommand cmd,DivisionData atkDiv, DivisionData atkdefDiv, DivisionData defDiv)   //ダメージ計算できる状態
            {
                // Example: passing null for atkDiv keeps cmd.atk, while passing a division
                // replaces it.
                atk = ((atkDiv != null) ? atkDiv : ((cmd.atk != null)? cmd.atk : null));
                atkdef = ((atkdefDiv != null) ? atkdefDiv : ((cmd.atkdef != null) ? cmd.atkdef :null));
                def = ((defDiv != null) ? defDiv : ((cmd.def != null) ? cmd.def : null));
                def2 = ((cmd.def2 != null) ? cmd.def2 : null);
                def3 = ((cmd.def3 != null) ? cmd.def3 : null);

                // A non-empty source list is shared, not copied, so writes to defDataList[i] are
                // seen by both commands.
                defDataList = (((cmd.defDataList != null) && (cmd.defDataList.Count > 0)) ? cmd.defDataList : DataSetDef.SetInitialize<BTLDefDataList>(DataSetDef.ACTIVESKILLDATASET_EFFECT));

                // The only member built through a constructor from cmd's value, giving this
                // command its own ActiveSkillData object.
                asd = new ActiveSkillData(cmd.asd);
                asdLevel = cmd.asdLevel;
                skills = ((cmd.skills != null) ? cmd.skills : new SkillConfig.SkillDataControl());
                effectProc = (((cmd.effectProc != null) && (cmd.effectProc.Count > 0)) ? cmd.effectProc:DataSetDef.SetInitialize<int>(DataSetDef.ACTIVESKILLDATASET_EFFECT, 0));
                effectProcIndex = ((cmd.effectProcIndex != null) ? cmd.effectProcIndex : DataSetDef.SetInitialize<int>(DataSetDef.ACTIVESKILLDATASET_EFFECT, -1));
                // The fallback uses atk as resolved above, so when cmd.pdatk is null the attacker
                // must be non-null.
                pdatk = ((cmd.pdatk != null) ? cmd.pdatk : (atk.PLAYER ? UserDataSet.Save.partys.player : UserDataSet.Save.partys.enemy[atk.partyIndex]));
                pddef = ((cmd.pddef != null) ? cmd.pddef : ((def.PLAYER ? UserDataSet.Save.partys.player : UserDataSet.Save.partys.enemy[def.partyIndex])));
                flgSB001003 = cmd.flgSB001003;
                flgSB002 = cmd.flgSB002;
                flgSC018 = cmd.flgSC018;
                dropFrame = cmd.dropFrame;
                dropData = cmd.dropData;
                dropDataItem = cmd.dropDataItem;
                dropRateItem = cmd.dropRateItem;
                dropDataEquip = cmd.dropDataEquip;
                dropRateEquip = cmd.dropRateEquip;
                drop = cmd.drop;
                dropEquip = cmd.dropEquip;
                attackType = cmd.attackType;

                flgA0000 = cmd.flgA0000;
                parA0000 = cmd.parA0000;
                divA0000 = cmd.divA0000;
                hits = cmd.hits;
                addGauge = cmd.addGauge;
                atkGaugeScale = cmd.atkGaugeScale;
                defGaugeScale = cmd.defGaugeScale;
                CalcSB006 = cmd.CalcSB006;
            }

            //再突入できる初期化
            public void InitDefDataList()
            {
                // A new list is assigned, so a command made by the copy constructor that shared
                // the old defDataList keeps the old one.
                defDataList = DataSetDef.SetInitialize<BTLDefDataList>(DataSetDef.ACTIVESKILLDATASET_EFFECT);
                effectProc = DataSetDef.SetInitialize<int>(DataSetDef.ACTIVESKILLDATASET_EFFECT, 0);
                effectProcIndex = DataSetDef.SetInitialize<int>(DataSetDef.ACTIVESKILLDATASET_EFFECT, -1);
                flgSB001003 = false;
                flgSB002 = false;
                hits = 0;
                addGauge = new List<int>();
                atkGaugeScale = new List<float>();
                defGaugeScale = new List<float>();
                CalcSB006 = DataSetDef.SetInitialize<int>(4, 0);
            }

            /// <summary>
            /// Clears all public command state except flgA0000, parA0000, divA0000 and hitMembers;
            /// it calls InitDefDataList first, so defDataList is rebuilt as well.
            /// </summary>
            public void Init()
            {
                atk = null;
                atkdef = null;
                def = null;
                def2 = null;
                def3 = null;

                //再突入できる初期化
                InitDefDataList();

                asd = null;
                asdLevel = 0;
                // skills becomes null here, whereas the skill constructor creates a new one.
                skills = null;
                effectProc = DataSetDef.SetInitialize<int>(DataSetDef.ACTIVESKILLDATASET_EFFECT, 0);
                effectProcIndex = DataSetDef.SetInitialize<int>(DataSetDef.ACTIVESKILLDATASET_EFFECT, -1);

                pdatk = null;
                pddef = null;
                flgSB001003 = false;
                flgSB002 = false;
                flgSC018 = false;
                dropFrame = null;
                dropData = null;
                dropDataItem = null;
                dropRateItem = null;
                dropDataEquip = null;
                dropRateEquip = null;
                drop = null;
                dropEquip = null;
                attackType = 0;

                hits = 0;
                addGauge = new List<int>();
                atkGaugeScale = new List<float>();
                defGaugeScale = new List<float>();
                CalcSB006 = DataSetDef.SetInitialize<int>(4, 0);
            }

            /// <summary>
            /// 0.0.0.1 仕様変更に伴い追加。発動順検索メソッド（アクティブスキルのみ）
            /// </summary>
            /// <param name="sbl"></param>
            /// <returns></returns>
            private int SetEffectProcIndexGetMin(List<SkillConfig.SkillBase> sbl)
            {
                // Returns the index of the unused skill with the lowest hierarchy, where unused
                // means the index is not yet in effectProcIndex; ties go to the lowest index. -1
                // is returned when every skill is used, the list is empty, or every hierarchy is
                // int.MaxValue. Example: hierarchies [3,2,1] with nothing used: i=0 sets val 3,
                // the inner loop jumps to index 1 (2), then i=2 lowers val to 1, so the result is
                // 2.
                int min = -1;
                int val = int.MaxValue;
                for (int i = 0; i < sbl.Count; i++)     //スキル毎
                {
                    // effectProc検索
                    if ((effectProcIndex.FindIndex((int a) => { return (a == i); }) == -1) &&
                        (val > ((int)sbl[i].hierarchy)))
                    {
                        val = ((int)sbl[i].hierarchy);
                        min = i;

                        // 排他チェック
                        for (int j = 0; j < sbl.Count; j++)
                        {
                            // Strict less-than keeps the earlier index when hierarchies tie, and
                            // the break stops at the first smaller value, leaving any later,
                            // smaller ones to the outer loop.
                            if ((j != i) &&
                                (effectProcIndex.FindIndex((int a) => { return (a == j); }) == -1) &&
                                (((int)sbl[j].hierarchy) < val))
                            {
                                val = ((int)sbl[j].hierarchy);
                                min = j;
                                break;
                            }
                        }
                    }
                }

                // -1 when nothing qualifies; SetEffectProcIndex treats a value at or below
                // NONINDEX as the end of ordering.
                return min;
            }
            /// <summary>
            /// 0.0.0.1 仕様変更に伴い追加。発動順設定メソッド（アクティブスキルのみ）
            /// </summary>
            public void SetEffectProcIndex()
            {
                // Rebuilds effectProcIndex so slot j holds the index of the skill that runs j-th,
                // in ascending hierarchy order. Example: three skills with hierarchies 2, 0 and 1
                // give slots 1, 2, 0, and the remaining slots stay -1.
                effectProcIndex = DataSetDef.SetInitialize<int>(DataSetDef.ACTIVESKILLDATASET_EFFECT, -1);
                // This local control shadows the skills field: BTLSetEffect is given this instance
                // for every effect of asd and the skill list is read from it afterwards, so the
                // field is not changed.
                SkillConfig.SkillDataControl skills = new SkillDataControl();
                for (int f = 0; f < asd.datas.effect.Count; f++)    //効果毎
                {
                    // Requires atk with at least one unit and a non-null asd.datas.effect.
                    BTLSetEffect(asd, f, atk.units[0], atk, null, null, null, skills, asdLevel);
                }

                for (int j = 0; j < skills.skills.skill.Count; j++)     //スキル毎
                {
                    int idxSort = SetEffectProcIndexGetMin(skills.skills.skill);
                    // Stops when the pick is at or below DataSetDef.NONINDEX or at or beyond
                    // ACTIVESKILLDATASET_EFFECT; slots not reached keep -1 from the reset above.
                    if ((idxSort <= DataSetDef.NONINDEX) || (idxSort >= DataSetDef.ACTIVESKILLDATASET_EFFECT))
                    {
                        break;
                    }
                    // Slot j gets the j-th pick; because the next GetMin call excludes indices
                    // already stored, each skill index appears at most once.
                    effectProcIndex[j] = idxSort;
                }
            }
            /// <summary>
            /// 0.0.0.1 仕様変更に伴い追加。
            /// 攻撃力アップ/被ダメージアップ調整値取得。
            /// </summary>
            /// <returns></returns>
            public List<int> GetEffect_A0701A0702()
            {
                // Returns eight totals summed over asd's A0701 and A0702 effects: even slots
                // gather A0701 power and odd slots A0702 power. Slots 0-1 take scopes other than 0
                // and 3, slots 2-3 take scope 0, and slots 4-7 take scope 3, split by powered
                // value and attacker side in SetPower_A0701A0702. All eight stay 0 when asd, datas
                // or effect is null, and null effect entries are skipped.
                List<int> ret = DataSetDef.SetInitialize<int>(8, 0);
                if ((asd != null) && (asd.datas != null) && (asd.datas.effect != null))
                {
                    for (int i = 0; i < asd.datas.effect.Count; i++)    //効果毎
                    {
                        if (asd.datas.effect[i] == null)
                        {
                            continue;
                        }

                        switch (asd.datas.effect[i].id)
                        {
                            case "A0701":     //攻撃力アップ
                                // Passes its power as pow0701 and 0 as pow0702, so only the up
                                // slots grow.
                                SetPower_A0701A0702(asd.datas.effect[i].powered, asd.datas.effect[i].scope, asd.datas.effect[i].power, 0, ret);
                                break;
                            case "A0702":     //攻撃力ダウン
                                // Passes 0 as pow0701 and its power as pow0702, so only the down
                                // slots grow.
                                SetPower_A0701A0702(asd.datas.effect[i].powered, asd.datas.effect[i].scope, 0, asd.datas.effect[i].power, ret);
                                break;
                            default:
                                break;
                        }
                    }
                }
                return ret;
            }
            /// <summary>
            /// 0.0.0.1 仕様変更に伴い追加。
            /// GetEffect_A0701A0702()メソッドの値設定メソッド。
            /// </summary>
            /// <param name="powerd"></param>
            /// <param name="scope"></param>
            /// <param name="pow0701"></param>
            /// <param name="pow0702"></param>
            /// <param name="lst"></param>
            private void SetPower_A0701A0702(int powerd,
                                                                int scope,
                                                                int pow0701,
                                                                int pow0702,
                                                                List<int> lst)
            {
                // Adds pow0701 and pow0702 to a pair of slots in lst chosen by scope and powerd;
                // lst needs at least eight entries. Example: scope 3, powerd 0, player attacker
                // and pow0701 20 give lst[6] += 20 and lst[7] += 0; the same call with an enemy
                // attacker adds to lst[4] and lst[5] instead.
                switch (scope)
                {
                    case 3:
                        // 全体
                        switch (powerd)
                        {
                            // For powerd 0, a player attacker fills slots 6-7 and an enemy
                            // attacker fills slots 4-5.
                            case 0:
                                // 攻撃力
                                if (atk.PLAYER)     //味方
                                {
                                    lst[6] += pow0701;  //攻撃力アップ
                                    lst[7] += pow0702;  //攻撃力ダウン
                                }
                                else                //敵
                                {
                                    lst[4] += pow0701;  //攻撃力アップ
                                    lst[5] += pow0702;  //攻撃力ダウン
                                }
                                break;
                            // Powerd 2 adds to both pairs 4-5 and 6-7 whatever the side, so atk is
                            // not read here.
                            case 2:
                                // 被ダメージ
                                lst[4] += pow0701;  //攻撃力アップ
                                lst[5] += pow0702;  //攻撃力ダウン
                                lst[6] += pow0701;  //攻撃力アップ
                                lst[7] += pow0702;  //攻撃力ダウン
                                break;
                            // Any other powerd uses the reverse of the case 0 mapping: a player
                            // attacker fills 4-5 and an enemy attacker fills 6-7.
                            default:
                                // その他（※基本無いはず）
                                if (atk.PLAYER)     //味方
                                {
                                    lst[4] += pow0701;  //攻撃力アップ
                                    lst[5] += pow0702;  //攻撃力ダウン
                                }
                                else                //敵
                                {
                                    lst[6] += pow0701;  //攻撃力アップ
                                    lst[7] += pow0702;  //攻撃力ダウン
                                }
                                break;
                        }
                        break;
                    // Scope 0 ignores both powerd and the attacker's side.
                    case 0:
                        // 単体
                        lst[2] += pow0701;  //攻撃力アップ
                        lst[3] += pow0702;  //攻撃力ダウン
                        break;
                    // Every scope other than 0 and 3 lands in slots 0-1, again without reading
                    // atk.
                    default:
                        // その他（※基本無いはず）
                        lst[0] += pow0701;  //攻撃力アップ
                        lst[1] += pow0702;  //攻撃力ダウン
                        break;
                }
            }

            public void DebugLogDivPar(int effidx)
            {
            }
        }
    }
}
