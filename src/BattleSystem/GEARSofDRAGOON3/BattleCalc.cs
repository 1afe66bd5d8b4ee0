/*
 *	@file	BattleCalc.cs
 *	@brief	バトル計算クラス ＊直接参照は不可！呼び出し式で格納スタティック変数を操作すること
 *	@date	2018/12/03
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

using CoreSystem;
using DataSet;

namespace BattleSystem.GEARSofDRAGOON3
{
	/// <summary>
	/// バトル計算クラス
	/// </summary>
	public class BattleCalc : MonoBehaviour
	{

		/// <summary>
		/// ビューコンポーネント
		/// </summary>
		[SerializeField]
		private BattleView view = default;
		/// <summary>
		/// BV hands out the same BattleView whose enemy status group target SelsectAutoTarget reads
		/// and rewrites.
		/// </summary>
		public BattleView BV => view;

		[SerializeField]
		private BattleControl ctrl = default;

		[SerializeField]
		private BattleExec exec = default;

		[SerializeField]
		private UiHandler handl = default;

		[SerializeField]
		private InformationScroll Explanation = default;

		/// <summary>
		/// Receives the rich-text turn order built by ViewInitiativeList and is shown or hidden
		/// through its OnView and OnHide calls.
		/// </summary>
		[SerializeField]
		private TestInitiativeView initiativeView = default;    // ソートリスト表示用

		public List<Material> spriteMaterials = null;
		public List<Material> ailmentMaterials = null;
		public List<GameObject> ailmentEffects = null;

		// 計算用ファンクション群
		private FunctionDataSets.BattleCalcFunction battleFunc;
		/// <summary>
		/// These function-set references are filled once in Start from FunctionDataSet.Instance.
		/// InitBattleParty, PartyReplacement and ExecCalcBattleInitSkillCalcAll call through them,
		/// so Start must have run before any of those is called.
		/// </summary>
		private FunctionDataSets.CalcStatusFunction statusFunc;
		private FunctionDataSets.DivisionDataFunction divisionFunc;
		private FunctionDataSets.PartyDataFunction partyFunc;
		private FunctionDataSets.SkillsControlFunction skillFunc;
		private FunctionDataSets.UnitDataFunction unitFunc;

		/// <summary>
		/// 移動フラグ
		/// 0:移動していない
		/// 1:移動した
		/// </summary>
		[HideInInspector]
		public int movement;      //移動フラグ(0:移動していない 1:移動した)


		/*
		 * 計算用データクラスアクセスプロパティ
		 */
		private LDUnitDataSet unitDataSet { get { return LDUnitDataSet.Instance; } }
		/// <summary>
		/// Each accessor goes through the singleton or UserDataSet.Save on every read, so it always
		/// follows whatever save object is current at call time.
		/// </summary>
		private LDUnitScriptDataSet unitScriptDataSet { get { return LDUnitScriptDataSet.Instance; } }
		private UnitDataControl unitdata { get { return UserDataSet.Save.unitData; } }
		private LDEnemyPartyDataSet enemyPartyDataSet { get { return LDEnemyPartyDataSet.Instance; } }
		private DivisionDataControl divisions { get { return UserDataSet.Save.divisions; } }
		private PartyData players { get { return UserDataSet.Save.partys.player; } }      // 攻撃側の要素を返す
		private List<PartyData> enemys { get { return UserDataSet.Save.partys.enemy; } }   // 敵の要素を返す
		private LDMissionDataSet missionData { get { return LDMissionDataSet.Instance; } }
		private GameData gamedata { get { return UserDataSet.Save.gameData; } }
		private LDActiveSkillDataSet activeSkillDataSet { get { return LDActiveSkillDataSet.Instance; } }
		private ActiveSkillDataControl activeSkillData { get { return UserDataSet.Save.activeSkill; } }
		private ItemDataControl itemData { get { return UserDataSet.Save.itemData; } }
		private LDDropDataSet dropDataSet { get { return LDDropDataSet.Instance; } }

		/// <summary>
		/// 経験値
		/// </summary>
		[HideInInspector]
		public List<int> exp;

		/// <summary>
		/// 金
		/// </summary>
		[HideInInspector]
		public int gold;

		/// <summary>
		/// エーテル
		/// </summary>
		[HideInInspector]
		public int ether;

		/// <summary>
		/// バリア吸収 ＃未使用
		/// </summary>
		public List<int> barrierAbsorption = DataSetDef.SetInitialize(10, 0);

		/// <summary>
		/// スペシャルゲージ（味方）＃未使用
		/// </summary>
		public List<int> specialGauge;

		/// <summary>
		/// スペシャルストック（敵）＃未使用
		/// </summary>
		public List<int> specialStock = DataSetDef.SetInitialize(2, 0);

		// タグ
		private List<ActionCode> TagsAttack;
		private List<ActionCode> TagsDefend;
		private List<StatusCode> TagsUpdate;


		/// <summary>
		/// ユニットデータ
		/// </summary>
		public PartyData BTL_Player => battleParty[0];    // 味方

		/// <summary>
		/// ユニットデータ
		/// </summary>
		public PartyData BTL_Enemy => battleParty[1];     // 敵方


		// 行動決定用データ
		/// <summary>
		/// Player2Enemy Target No list.
		/// </summary>
		[HideInInspector]
		public List<int> p2eTargetList;
		/// <summary>
		/// Enemy2Player Target No list.
		/// </summary>
		[HideInInspector]
		public List<int> e2pTargetList;
		/// <summary>
		/// Player2Player Target No list.
		/// </summary>
		[HideInInspector]
		public List<int> p2pTargetList;
		/// <summary>
		/// Enemy2Enemy Target No list.
		/// </summary>
		[HideInInspector]
		public List<int> e2eTargetList;

		/// <summary>
		/// Input skills and levels hold one entry per front slot 0 to 4, matched by index with the
		/// target lists. CreateInitiative reads entry p of each list when it builds the initiative
		/// entry for slot p.
		/// </summary>
		[HideInInspector]
		public List<ActiveSkillData> playerInputSkills;
		[HideInInspector]
		public List<ActiveSkillData> enemyInputSkills;
		[HideInInspector]
		public List<int> playerInputSkillsLevel;
		[HideInInspector]
		public List<int> enemyInputSkillsLevel;

		[HideInInspector]
		public bool unLockFlag = false;     // ドラグーンスキルロック解除フラグ
		[HideInInspector]
		public int enemyPartyIndex;         // 敵パーティ index記憶

		// 前衛・後衛
		[HideInInspector]
		public List<string>[] panelLists = { new List<string>(),new List<string>()};


		/// <summary>
		/// パーティ
		/// </summary>
		[HideInInspector]
		public List<PartyData> battleParty = DataSetDef.SetInitialize(2, new PartyData());

		/// <summary>
		/// InitBattleParty sets this to the save's own enemy party list, while BTL_Enemy uses only
		/// that list's first element.
		/// </summary>
		[HideInInspector]
		public List<PartyData> enemyParty = new List<PartyData>();

		/// <summary>
		/// Holds one entry per player division slot, in slot order, and is rebuilt on each
		/// InitBattleParty call.
		/// </summary>
		[HideInInspector]
		public List<CharacterParameterInformationDatas> standardParameters;     // 基準値


		/// <summary>
		/// CreateInitiative clears this flag, and UnitBattle sets it once the shared execution
		/// index has reached the end of the initiative list.
		/// </summary>
		public bool isRoundBattleEnd;
		/// <summary>
		/// Reset to false at the start of each UnitBattle call.
		/// </summary>
		[HideInInspector]
		public bool isPlaySoundDefender;
		[HideInInspector]
		public bool isPlayVoiceDefender;

		#region Function
		/// <summary>
		/// Start this instance.
		/// </summary>
		private void Start()
        {
			// 各ファンクションポインタ格納
			battleFunc = FunctionDataSet.Instance.battleCalcF;
			statusFunc = FunctionDataSet.Instance.calcStatusF;
			divisionFunc = FunctionDataSet.Instance.divisionDataF;
			partyFunc = FunctionDataSet.Instance.partyDataF;
			skillFunc = FunctionDataSet.Instance.skillsControlF;
			unitFunc = FunctionDataSet.Instance.unitDataF;

			// Three zeros are created here in Start, unlike specialStock, which is filled at
			// declaration.
			specialGauge = DataSetDef.SetInitialize(3, 0);
		}

		/// <summary>
		/// Inits battle party.
		/// </summary>
		public void InitBattleParty()
		{

			// Until this method runs, battleParty holds only the placeholders from its field
			// initializer. After it runs, BTL_Player and BTL_Enemy point at the save's parties,
			// and only the first enemy party becomes the active opponent.
			battleParty[0] = UserDataSet.Save.partys.player;		// 味方
			battleParty[1] = UserDataSet.Save.partys.enemy[0];      // 敵
			enemyParty = UserDataSet.Save.partys.enemy;

			// 味方：基準値格納
			standardParameters = new List<CharacterParameterInformationDatas>();
			// Every player division slot gets a parameter set from its slot index, party and
			// division, including back-row and empty slots, so the indices stay aligned with
			// division.
			for (int i = 0; i < BTL_Player.division.Count; i++)
			{
				CharacterParameterInformationDatas calcParam = new CharacterParameterInformationDatas();
				calcParam.CalcParameters(i, BTL_Player, BTL_Player.division[i]);
				standardParameters.Add(calcParam);
			}

			// スキル再発動チャージクリア
			skillFunc.InitActiveSkillRecastChargeAll();
		}


		/// <summary>
		/// 生存しているプレイヤーユニットの数取得
		/// </summary>
		/// <returns></returns>
		public List<int> GetPlayerPartyCount()
		{
            // index0 : 生存数
            // index1 : 最初の生存index
            List<int> count = new List<int>{0,-1};

			// Only front slots 0 to 4 are checked, so division needs at least five entries.
			// Example: slot 0 empty, slot 1 dead, slots 2 and 4 alive gives [2, 2]. With nobody
			// alive the result stays [0, -1].
			for (int i = 0; i < 5; i++)
			{
				if (!BTL_Player.division[i].IsNull() && !BTL_Player.division[i].DEATH && !BTL_Player.division[i].INABILITY)
				{
					count[0]++;
					if(count[1] == -1)
                    {
						count[1] = i;
					}
				}
			}
			return count;
		}

		/// <summary>
		/// 選択ターゲット情報取得/なければ有効な値を取得
		/// </summary>
		public void SelsectAutoTarget()
		{
			// 敵軍
			CDebug.Logx(CDEnum.BTL, " 敵軍自動ターゲット取得処理：" + view.statusGroupCtrlEnemy.target.ToString());
			// The -1 test comes first so that short-circuiting prevents indexing division with -1.
			// The target is replaced when it is unset, points to an empty slot, or points to a
			// dead one. INABILITY is not checked here.
			if (view.statusGroupCtrlEnemy.target == -1	|| battleParty[1].division[view.statusGroupCtrlEnemy.target].IsNull() || battleParty[1].division[view.statusGroupCtrlEnemy.target].DEATH)
            {
				// 0~4で生存している部隊
				for (int i = 0; i < 5; ++i)
				{
					// The first living enemy in slots 0 to 4 wins. If none is alive, the target
					// keeps its previous value.
					if (!battleParty[1].division[i].IsNull() && !battleParty[1].division[i].DEATH)
					{
						view.statusGroupCtrlEnemy.target = i;
						break;
					}
				}
			}
			CDebug.Logx(CDEnum.BTL, " 取得後：" + view.statusGroupCtrlEnemy.target.ToString());
		}

		/// <summary>
		/// 入力バッファクリア
		/// </summary>
		public void InitInputData()
		{
			// Each list gets five entries, one per front slot. A target of -1 marks no choice, and
			// a null skill with level 0 marks no input. Call this before CreateInitiative, which
			// indexes all eight lists by slot.
			p2eTargetList = DataSetDef.SetInitialize(5, -1); 
			e2pTargetList = DataSetDef.SetInitialize(5, -1); 
			p2pTargetList = DataSetDef.SetInitialize(5, -1); 
			e2eTargetList = DataSetDef.SetInitialize(5, -1); 
														  
			playerInputSkills = DataSetDef.SetInitialize(5, (DataSet.ActiveSkillData)null); 
			enemyInputSkills = DataSetDef.SetInitialize(5, (DataSet.ActiveSkillData)null); 
			playerInputSkillsLevel = DataSetDef.SetInitialize(5, 0); 
			enemyInputSkillsLevel = DataSetDef.SetInitialize(5, 0); 
		}
		/// <summary>
		/// 編成番号から味方・敵内番号に変換
		/// ※NONE(-1)は戻り値として-1を返す
		/// </summary>
		/// <returns>味方>0  敵>1</returns>
		public int BTL_Side(int battlePartyIndex)
		{
			// Indices at or below NONINDEX give -1. Indices above it up to
			// MAX_BATTLECALC_BATTLEDIVISION_PLAYER inclusive give 0. Indices above that up to
			// MAX_BATTLECALC_BATTLEDIVISION_ENEMY inclusive give 1. Anything larger gives -1.
			if (battlePartyIndex > DataSetDef.NONINDEX)
			{
				if (battlePartyIndex > DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_PLAYER)
				{
					if (battlePartyIndex > DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_ENEMY)
					{
						return -1;
					}
					else
					{
						return 1;
					}
				}
				else
				{
					return 0;
				}
			}
			else
			{
				return -1;
			}
		}



		/// <summary>
		/// Works through initiative entries from the shared initiativeExecIndex in the battle calc
		/// function set and returns view tags. The loop ends at the first entry that is halted or
		/// whose BTLSetEffectAll returns true. It moves past dead attackers and past entries where
		/// BTLSetEffectAll returns false, so callers repeat it until isRoundBattleEnd is set.
		/// </summary>
		public List<string> UnitBattle()
		{
			FunctionDataSets.BattleCalcFunction.BTLInitiative data;
			// The start time is captured here and the elapsed time is logged just before
			// returning.
			float fTime = Time.realtimeSinceStartup;

			var tags = new List<string>();

			isPlaySoundDefender = false;
			isPlayVoiceDefender = false;

			CDebug.Logx(CDEnum.BTL, ".initiativeExecIndex["+FunctionDataSet.Instance.battleCalcF.initiativeExecIndex.ToString()+"] < .initiativeData.Count["+FunctionDataSet.Instance.battleCalcF.initiativeData.Count.ToString()+"]");
			ItemData existItem;
			while (FunctionDataSet.Instance.battleCalcF.initiativeExecIndex < FunctionDataSet.Instance.battleCalcF.initiativeData.Count)
			{
				CDebug.Logx(CDEnum.BTL, "ユニット戦闘中");
				CDebug.Logx(CDEnum.BTL, "　　リスト数："+FunctionDataSet.Instance.battleCalcF.initiativeData.Count.ToString());
				CDebug.Logx(CDEnum.BTL, "　進行中番号："+FunctionDataSet.Instance.battleCalcF.initiativeExecIndex.ToString());

				// イニシアチブ進行中番号を取得
				data = FunctionDataSet.Instance.battleCalcF.initiativeData[FunctionDataSet.Instance.battleCalcF.initiativeExecIndex++];
				CDebug.Logx(CDEnum.BTL, "　行動勢力：" + (data.index < 5 ? "自軍" : "敵軍") + "　行動ユニット構成："+ data.atk.units[0].unique + "　使用スキル：" + data.asd.datas.name);
				CDebug.Logx(CDEnum.BTL, "　自軍⇨敵軍：" + string.Join("/", p2eTargetList.ConvertAll(a => a.ToString()).ToArray()));
				CDebug.Logx(CDEnum.BTL, "　　　└─>自軍⇨自軍：" + string.Join("/", p2pTargetList.ConvertAll(a => a.ToString()).ToArray()));
				CDebug.Logx(CDEnum.BTL, "　敵軍⇨自軍：" + string.Join("/", e2pTargetList.ConvertAll(a => a.ToString()).ToArray()));
				CDebug.Logx(CDEnum.BTL, "　　　└─>敵軍⇨敵軍：" + string.Join("/", e2eTargetList.ConvertAll(a => a.ToString()).ToArray()));


				// This debug dump of enemy HP skips null divisions and divisions whose index is
				// -1.
				foreach (DivisionData d in BTL_Enemy.division)
				{
					if (d != null)
					{
						if (d.index > -1)
						{
							CDebug.Logx(CDEnum.BTL, d.unique + "    hp = " + d.hp.now.ToString());
						}
					}
				}

				// 行動キャラが死亡している場合は次を実行
				if (data.atk.DEATH)
				{
					CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + data.atk.unique + " [死亡]による攻撃停止</b></color>");

					// スキルが失敗した時はアイテム非消費
					existItem = UserDataSet.Save.itemData.Find(a => a.datas.active.id == data.asd.datas.id);
					// The item is matched by active skill id. When it has a positive cost, that
					// cost is lowered by one, and the dead attacker's entry is then skipped with
					// continue instead of ending the loop.
					if (!existItem.IsNull() && existItem.cost > 0)
					{
						existItem.cost -= 1;
						CDebug.Logx(CDEnum.BTL, "【アイテム非消費】skill" + data.asd.datas.id + " item=" + existItem.number + "(" + existItem.cost + ")");
					}

					// 死亡している場合はなにもせず次のイニシアチブへ飛ばす
					continue;
				}

				///アクティブスキルの実行処理
				if(data.atk.mp.now < data.asd.mp)
				{
					// MP不足タグ作成
					tags.AddRange(exec.CreateLackOfMpTagList(FunctionDataSet.Instance.battleCalcF.initiativeExecIndex, data));
					// The skill's MP is compared against the attacker's current MP. On a
					// shortfall, only a tag is emitted and the loop ends, with no item handling.
					CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + data.atk.unique + " [ＭＰ不足]タグ作成</b></color>");
					break;
				}
				else
				{
					// The status checks run in a fixed order and the first match wins. C0108 stops
					// only category 1 skills, C0109 only category 0, and C0110 any category below
					// 2. Skills of category 2 or higher pass all three.
					if(FunctionDataSet.Instance.skillsControlF.CheckC0108(data.atk.work.com.pdatk,data.atk) && data.asd.datas.category == 1)
					{
						CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + data.atk.unique + " [沈黙による攻撃停止</b></color>");
						// 行動不能タグ作成
						tags.AddRange(exec.CreateUnatackTagList(FunctionDataSet.Instance.battleCalcF.initiativeExecIndex, data));
						break;
					}
					else if (FunctionDataSet.Instance.skillsControlF.CheckC0109(data.atk.work.com.pdatk,data.atk) && data.asd.datas.category == 0)
					{
						CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + data.atk.unique + " [凍結による攻撃停止</b></color>");
						// 行動不能タグ作成
						tags.AddRange(exec.CreateUnatackTagList(FunctionDataSet.Instance.battleCalcF.initiativeExecIndex, data));
						break;
					}else if(FunctionDataSet.Instance.skillsControlF.CheckC0110(data.atk.work.com.pdatk,data.atk) && data.asd.datas.category < 2)
					{
						//停止による攻撃停止（支援力・魔法共通）
						CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + data.atk.unique + " [停止による攻撃停止</b></color>");
						// 行動不能タグ作成
						tags.AddRange(exec.CreateUnatackTagList(FunctionDataSet.Instance.battleCalcF.initiativeExecIndex, data));
						break;
					}
					else if(data.atk.INABILITY || FunctionDataSet.Instance.skillsControlF.CheckC0105(data.atk.work.com.pdatk,data.atk) || FunctionDataSet.Instance.skillsControlF.CheckC0106(data.atk.work.com.pdatk,data.atk) || FunctionDataSet.Instance.skillsControlF.CheckC0107(data.atk.work.com.pdatk,data.atk))
					{
						// This stop covers INABILITY or any of C0105 to C0107, and applies to
						// every skill category.
						CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + data.atk.unique + " [気絶/睡眠/昏睡]による攻撃停止</b></color>");
						// 行動不能タグ作成
						tags.AddRange(exec.CreateUnatackTagList(FunctionDataSet.Instance.battleCalcF.initiativeExecIndex, data));

						// スキルが失敗した時はアイテム非消費
						existItem = UserDataSet.Save.itemData.Find(a => a.datas.active.id == data.asd.datas.id);
						// Unlike the three stops above, this branch lowers a matching item's
						// positive cost by one before ending the loop.
						if (existItem.IsNull() || existItem.cost <= 0)
							break;
						existItem.cost -= 1;
						CDebug.Logx(CDEnum.BTL, "【アイテム非消費】skill" + data.asd.datas.id + " item=" + existItem.number + "(" + existItem.cost + ")");
						break;
					}
					else if(FunctionDataSet.Instance.skillsControlF.CheckC0104(data.atk.work.com.pdatk,data.atk))
					{
						// Integer Random.Range excludes its maximum, so value runs from 0 to 99
						// and value < 50 stops 50 of 100 outcomes. On 50 to 99 the attacker acts
						// and execution continues below.
						var value = UnityEngine.Random.Range(0,100);
						if(value < 50)
						{
							CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + data.atk.unique + " [麻痺 50%(" + value.ToString() + ")]による攻撃停止</b></color>");

							tags.AddRange(exec.CreateUnatackTagList(FunctionDataSet.Instance.battleCalcF.initiativeExecIndex, data));

							// スキルが失敗した時はアイテム非消費
							existItem = UserDataSet.Save.itemData.Find(a => a.datas.active.id == data.asd.datas.id);
							if (existItem.IsNull() || existItem.cost <= 0)
								break;
							existItem.cost -= 1;
							CDebug.Logx(CDEnum.BTL, "【アイテム非消費】skill" + data.asd.datas.id + " item=" + existItem.number + "(" + existItem.cost + ")");
							break;
						}
					}

					// The index minus one is the entry now executing, and it is highlighted in the
					// initiative view.
					CDebug.Logx(CDEnum.BTL,"イニシアチブ現在処理番号："+(FunctionDataSet.Instance.battleCalcF.initiativeExecIndex - 1).ToString());
					ViewInitiativeList(FunctionDataSet.Instance.battleCalcF.initiativeExecIndex - 1);

					CDebug.Logx(CDEnum.BTL, "アクティブスキル実行 【" + data.atk.unique + "】=> com:" + data.atk.units[0].work.com.IsNull() + " id:" + data.asd.datas.id + " " + string.Join("/", data.asd.datas.effect.ConvertAll(a => a.id).ToArray()));
					// Negation state for both parties and the attacker's defender data list are
					// reset before BTLSetEffectAll fills them for this action.
					battleFunc.BTLNegateInit(new PartyData[] { BTL_Player, BTL_Enemy });
					data.atk.units[0].work.com.InitDefDataList();

					// When this returns false, none of the branches below run, and the while loop
					// moves on to the next entry without breaking.
					if (battleFunc.BTLSetEffectAll(data) == true)
					{
						// 逃走成功がある場合は残りを処理せずに戦闘をぬける
						if (data.asd.datas.effect.FindIndex(a => a.id == "E0201") != -1)
						{
							// 逃走成否タグ作成
							tags.AddRange(exec.CreateEscapeTagList(data.atk.legion, data, FunctionDataSet.Instance.skillsControlF.CheckE0201(data.atk)));
							// Any effect with id E0201 ends processing here. CheckE0201 decides
							// which escape tag is built, and the item branch below is not reached.
							CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + data.atk.unique + " [逃走成否]タグ作成</b></color>");
							break;
						}

						// 増援行動があるかを確認して、存在すれば増援ユニットを作る
						exec.ReinforcementsUnitIndex = FunctionDataSet.Instance.skillsControlF.GetE0203(data.atk);

						// 行動タグ作成
						tags.AddRange(exec.CreateActionTagList(FunctionDataSet.Instance.battleCalcF.initiativeExecIndex, data));

						// 増援タグ作成＆増援ユニット作成
						if (exec.ReinforcementsUnitIndex > -1)
						{
							// GetE0203 returned a value above -1, which is taken as a
							// reinforcement action.
							CDebug.Logx(CDEnum.BTL, "[増援] 【" + data.atk.unique + "】Skill ID = " + data.asd.datas.id);

							// ユニット追加する場所を探す
							var index = FunctionDataSet.Instance.partyDataF.GetAddPosMonster(BTL_Enemy, 0, 4);

							// The free position is searched within enemy slots 0 to 4. When none
							// is found, no unit is created but a tag is still built with r false.
							// In both cases the item branch is skipped.
							bool r = index > -1;

							if (r)
							{
								CDebug.Logx(CDEnum.BTL, string.Format("増援ユニット作成：番号：{0}/pow：{1}　位置：{2}", exec.ReinforcementsUnitIndex, data.asd.datas.effect.Find(a => a.id == "E0203").power, index));
								// The new enemy unit takes the LEVEL of the attacker's first unit.
								FunctionDataSet.Instance.unitDataF.CreateUnitData(BTL_Enemy.EnemyPartyData, 0, index, exec.ReinforcementsUnitIndex, data.atk.units[0].LEVEL);
								CDebug.Logx(CDEnum.BTL, "増援ユニット作成完了：" + battleParty[1].division[index].unique);
							}

							// タグ作成
							tags.AddRange(exec.CreateReinforcementsTagList(index, data, r));
							CDebug.Logx(CDEnum.BTL, "<color=#660033><b>" + data.atk.unique + " [増援成否]タグ作成</b></color>");
							break;
						}

						// アイテム消費
						existItem = UserDataSet.Save.itemData.Find(a => a.datas.active.id == data.asd.datas.id);
						// Only a normal action reaches this point. SubNumber is called with the
						// item's id and 1 when a matching item has a positive cost. Either way the
						// loop ends after this one action.
						if (existItem.IsNull() || existItem.cost <= 0)
							break;
						FunctionDataSet.Instance.itemDataF.SubNumber(existItem.datas.id, 1);
						CDebug.Logx(CDEnum.BTL, "【アイテム消費】skill" + data.asd.datas.id + " item=" + existItem.number + "(" + existItem.cost + ")");
						break;
					}
				}
			}

			// イニシアチブ終了判定
			isRoundBattleEnd = FunctionDataSet.Instance.battleCalcF.initiativeExecIndex < FunctionDataSet.Instance.battleCalcF.initiativeData.Count ? false : true;

			fTime = Time.realtimeSinceStartup - fTime;
			CDebug.Logx(CDEnum.BTL, "--[ラウンド処理時間：" + fTime.ToString("0.00000") + "]");

			return tags;
		}


		/// <summary>
		/// 全滅してるかをチェック
		/// </summary>
		/// <returns></returns>
		public bool CheckAllDeath()
		{
			// Returns true as soon as either party's DEATH is set, without telling which side
			// fell.
			if (BTL_Player.DEATH)
				return true;
			if (BTL_Enemy.DEATH)
				return true;

			return false;
		}

		/// <summary>
		/// バトルエンド確認
		/// </summary>
		/// <returns></returns>
		public bool CheckBattleEnd(int r)
		{
			// A limit of 0 means no round cap. With limit 10, r = 9 gives r + 1 = 10 >= 10 and the
			// battle ends, while r = 8 does not. The log line also calls CheckAllDeath.
			CDebug.Logx(CDEnum.BTL, "戦闘終了判定[全滅：" + CheckAllDeath() + "][制限：" + BTL_Enemy.EnemyPartyData.limit + " > " + r + "]");
			// 全滅
			if (CheckAllDeath()) return true;

			// 制限がある場合の勝利ラウンド過ぎた
			if (BTL_Enemy.EnemyPartyData.limit != 0 && r + 1 >= BTL_Enemy.EnemyPartyData.limit) return true;

			return false;
		}


		/// <summary>
		/// 前衛がいなくなったかをチェック
		/// </summary>
		/// <returns></returns>
		public bool CheckAnnihilationPlayerFront()
		{
			// Counts living members in slots 0 to 4. Unlike GetPlayerPartyCount it ignores
			// INABILITY, so a front row holding only incapacitated members is not treated as wiped
			// out.
			CDebug.Logx(CDEnum.BTL, "前衛全滅チェック");
			int mem = 0;
			for (int i = 0; i < 5; i++)
			{
				if (!BTL_Player.division[i].IsNull() && !BTL_Player.division[i].DEATH)
				{
					mem++;
				}
			}
			CDebug.Logx(CDEnum.BTL, "　Mem=" + mem);
			return mem == 0;
		}

		/// <summary>
		/// 前衛のリプレイス（後衛生存確認）
		/// </summary>
		public List<string> PartyReplacement()
		{
			// Moves living back-row members into the front slots and returns the tags for the
			// view. An empty list means nobody was available to move.
			var r = new List<string>();
			var member = new List<int>();

			// 後衛メンバーの状態を調べる
			for (int i = 5; i < BTL_Player.division.Count; i++)
			{
				// The scan runs from slot 5 to the end of division and stops after five living
				// members are found, matching the five front slots.
				if (!BTL_Player.division[i].IsNull() && !BTL_Player.division[i].DEATH)
				{
					// 参加メンバー（＝前衛）を格納
					member.Add(i);
					CDebug.Logx(CDEnum.BTL, "追加入替メンバ：" + i);
					if (member.Count == 5)
						break;
				}
			}

			CDebug.Logx(CDEnum.BTL, "member.Count=" + member.Count);
			CDebug.Logx(CDEnum.BTL, "member=" + string.Join("/", member.ConvertAll(a => a.ToString()).ToArray()));

			// Members are assigned in order to front slots 0 upward. Example: with slots 6 and 8
			// alive, SetPartyData puts 6 into slot 0 and 8 into slot 1, and slots 2 to 4 are left
			// untouched.
			if (member.Count > 0)
			{
				// 配置割り当て
				for (int i = 0; i < 5; i++)
				{
					// 入れ替えメンバがなかったので抜ける
					if (member.Count <= i)
						break;

					CDebug.Logx(CDEnum.BTL, "member[" + i + "]=" + member[i]);
					partyFunc.SetPartyData(BTL_Player, i, member[i]);
				}

				// メンバリプレイスタグ
				r.AddRange(exec.CreateTagUnitsPlayer("Create", true));
			}
			return r;
		}

		/// <summary>
		/// アーティファクトアイテムチェック
		/// </summary>
		/// <returns></returns>
		public bool CheckArtifact()
		{
			// Returns true for the first item whose flags equal 4 and whose number is positive. An
			// empty item list gives false.
			CDebug.Logx(CDEnum.BTL, "消耗品のチェック："+UserDataSet.Save.itemData.Count);
			foreach (var item in UserDataSet.Save.itemData)
			{
				if (item.datas.flags == 4 && item.number > 0)
					return true;
			}

			return false;
		}

		/// <summary>
		/// エネミーパーティデータ作成
		/// </summary>
		public void CreateEnemyParty(int n)
		{
			CDebug.Logx(CDEnum.BTL, "LDEnemyPartyDataSet.Instance.Count=" + LDEnemyPartyDataSet.Instance.Count);
			// Creation is delegated to the party function set with n. The data set count is only
			// logged.
			FunctionDataSet.Instance.partyDataF.CreatePartyDataEnemy(n);

		}


		/// <summary>
		/// ターゲット情報取得/なければ有効な値を取得
		/// </summary>
		/// <param name="no"></param>
		/// <returns></returns>
		private int CheckTarget(int no, int s)
		{
			// A no in 0 to 4 is returned as is. For -1 or anything above 4, the loop has no break,
			// so the highest living slot with index != -1 wins. If no such slot exists, no comes
			// back unchanged.
			if (no == -1 || no > 4)
			{
				// 0~4で生存している部隊
				for (int i = 0; i < 5; ++i)
				{
					if (!battleParty[s].division[i].IsNull() && battleParty[s].division[i].index != -1 && !battleParty[s].division[i].DEATH)
					{
						no = i;
					}
				}
			}
			return no;
		}

		/// <summary>
		/// イニシアチブリストの作成
		/// </summary>
		public void CreateInitiative()
		{
			// Depends on InitInputData and InitBattleParty having run, because every target and
			// skill list is indexed by slot 0 to 4 below.
			isRoundBattleEnd = false;
			// イニシアチブ情報クリア
			FunctionDataSet.Instance.battleCalcF.ClearInitiative();

			// 行動するキャラクターのイニシアチブ情報作成
			DataSet.DivisionData atk, def, atkdef;
			// 自軍
			for (var p = 0; p < 5; ++p)
			{
				// Player slots get an entry only when they are not empty, not dead and not
				// INABILITY. The same filter applies to the enemy loop below.
				if (!battleParty[0].division[p].IsNull() && !battleParty[0].division[p].DEATH && !battleParty[0].division[p].INABILITY)
				{
					// 対象がいない場合は先頭を使用
					atk = battleParty[0].division[p];
					// A support target of -1 becomes null. Otherwise it indexes the acting side's
					// own division.
					atkdef = p2pTargetList[p] == -1 ? null : battleParty[0].division[p2pTargetList[p]];

					CDebug.Logx(CDEnum.BTL, "[p2e] ターゲットリスト[" + p + "]=" + p2eTargetList[p]);
					// The attack target is taken from the opposing side after CheckTarget fills in
					// an unset or out-of-range choice.
					def = battleParty[1].division[CheckTarget(p2eTargetList[p], 1)];
					FunctionDataSet.Instance.battleCalcF.AddInitiative(atk, atkdef, def, playerInputSkills[p], playerInputSkillsLevel[p], true);
				}
            }

			// 敵軍
			for (var p = 0; p < 5; ++p)
			{
				if (!battleParty[1].division[p].IsNull() && !battleParty[1].division[p].DEATH && !battleParty[1].division[p].INABILITY)
				{
					atk = battleParty[1].division[p];
					atkdef = e2eTargetList[p] == -1 ? null : battleParty[1].division[e2eTargetList[p]];
					CDebug.Logx(CDEnum.BTL, "e2eTargetList[" + p + "]=" + e2eTargetList[p]);
					
					CDebug.Logx(CDEnum.BTL, "[e2p] ターゲットリスト[" + p + "]=" + e2pTargetList[p]);
					def = battleParty[0].division[CheckTarget(e2pTargetList[p], 0)];
					// アクティブスキルが空の場合は通常攻撃を選ぶ
					if (atkdef == null && e2pTargetList[p] == DataSetDef.NONINDEX)
                    {
						// This path runs only when the enemy has neither a support target nor a
						// chosen player target. It makes UNITDATASET_ACTIVE random draws, each
						// with an index from 0 to 7.
						for (int r = 0; r < DataSetDef.UNITDATASET_ACTIVE; ++r)
                        {
							var id = battleParty[1].division[p].units[0].unitDatas.GetActiveSkillIdEnemy(p,UnityEngine.Random.Range(0,8));
							if(id != null)
                            {
								var asd = UserDataSet.Save.activeSkill.skills.Find(a => a.datas.id == id);
								// A drawn skill is accepted when it exists, its classification is
								// not 1, and its MP fits the enemy's current MP. Later acceptances
								// overwrite earlier ones, so the last accepted draw is kept.
								if(asd != null && asd.datas.classification != 1 && asd.mp <= battleParty[1].division[p].mp.now)
								{
									enemyInputSkills[p] = asd;
                                }
							}
						}

						// If no draw was accepted, the skill at position 0 is used without an MP
						// check.
						if (enemyInputSkills[p] == null)
						{
							var id = battleParty[1].division[p].units[0].unitDatas.GetActiveSkillIdEnemy(p,0);
							enemyInputSkills[p] = UserDataSet.Save.activeSkill.skills.Find(a => a.datas.id == id);
						}
					}

					FunctionDataSet.Instance.battleCalcF.AddInitiative(atk, atkdef, def, enemyInputSkills[p], enemyInputSkillsLevel[p], true);
				}
			}

			// 全員のイニシアチブ値を決定
			CDebug.Logx(CDEnum.BTL, "++ イニシアチブ値の決定 ++");
			// GetInitiative assigns values to all added entries. The list is then logged in
			// whatever order initiativeData holds afterwards.
			FunctionDataSet.Instance.battleCalcF.GetInitiative();

			// イニシアチブリストの作成
			CDebug.Logx(CDEnum.BTL, "++ イニシアチブリストの作成 ++");
			for (var n = 0; n < FunctionDataSet.Instance.battleCalcF.initiativeData.Count; ++n)
			{
				var item = FunctionDataSet.Instance.battleCalcF.initiativeData[n];
				CDebug.Logx(CDEnum.BTL, "　["+n.ToString("00")+"番目( index:"+item.index.ToString()+" )]攻撃者："+item.atk.unique+"　値："+item.val+"　使用スキル："+item.asd.datas.name);
				CDebug.Logx(CDEnum.BTL, "　　　└攻撃目標："+item.def.unique+" 支援目標："+(item.atkdef.IsNull() ? "!!None!!" : item.atkdef.unique));
			}
		}


		/// <summary>
		/// イニシアチブデータ表示
		/// </summary>
		/// <param name="n">アクティブスキル実行順番</param>
		/// <param name="data">アクティブスキル複製データ</param>
		private void ViewInitiativeDatas(int n, FunctionDataSets.BattleCalcFunction.BTLInitiative data)
		{
			// This debug dump of an action's defender data indexes condFlg from 0 to 11, so each
			// condFlg needs at least twelve entries.
			CDebug.Logx(CDEnum.BTL, "＋＋＋アクティブスキル実行[" + n + "番]＋＋＋");
			CDebug.Logx(CDEnum.BTL, " 　攻撃者：" + data.atk.unique + " PT内位置:" + data.index);
			CDebug.Logx(CDEnum.BTL, " 攻撃対象：" + data.def.unique);
			CDebug.Logx(CDEnum.BTL, " 支援対象：" + (data.atkdef.IsNull() ? "None.." : data.atkdef.unique));

			CDebug.Logx(CDEnum.BTL, "defDataList.Count="+data.atk.units[0].work.com.defDataList.Count);
			for (int d = 0; d < data.atk.units[0].work.com.defDataList.Count; ++d)
			{
				if (!data.atk.units[0].work.com.defDataList[d].IsNull() && !data.atk.units[0].work.com.defDataList[d].defData.IsNull())
				{
					var defs = data.atk.units[0].work.com.GetDefData(d);

					CDebug.Logx(CDEnum.BTL, " 攻撃範囲：" + string.Join("/", defs.ConvertAll(a => a.unique).ToArray()));

					CDebug.Logx(CDEnum.BTL, "defData.Count=" + data.atk.units[0].work.com.defDataList[d].defData.Count);
					for (int i = 0; i < data.atk.units[0].work.com.defDataList[d].defData.Count; ++i)
					{
						var work = data.atk.units[0].work.com.defDataList[d].defData[i];

						if (!work.IsNull())
						{
							CDebug.Logx(CDEnum.BTL, "└スキルエフェクト DefData [defDataList:" + d + "][defData:" + i + "]");
							CDebug.Logx(CDEnum.BTL, "　実行スキルID：" + string.Join("/", work.execId.ConvertAll(a => a).ToArray()));
							CDebug.Logx(CDEnum.BTL, "　属性：" + work.attri.ToString());
							CDebug.Logx(CDEnum.BTL, "　属性相性値：" + work.attriVal.ToString());
							CDebug.Logx(CDEnum.BTL, "　対象ユニット：" + work.def.unique);
							CDebug.Logx(CDEnum.BTL, "　対象の状態[" + work.condFlg.Count + "]：重撃:" + work.condFlg[0] + "/暗闇:" + work.condFlg[1] + "/麻痺:" + work.condFlg[2] + "/遠隔:" + work.condFlg[3] + "/飛行:" + work.condFlg[4] + "/看破:" + work.condFlg[5] + "/潜伏:" + work.condFlg[6] + "/必殺:" + work.condFlg[7] + "/見切:" + work.condFlg[8] + "/魅了:" + work.condFlg[9] + "/間隙:" + work.condFlg[10] + "/眠り:" + work.condFlg[11]);
							CDebug.Logx(CDEnum.BTL, "　必殺値：" + work.deadlyVal);
							CDebug.Logx(CDEnum.BTL, "　Hit：" + work.hit);
							CDebug.Logx(CDEnum.BTL, "　Critical：" + work.critical);
							CDebug.Logx(CDEnum.BTL, "　Block：" + work.block);
							CDebug.Logx(CDEnum.BTL, "　Resist：" + work.resist);
							CDebug.Logx(CDEnum.BTL, "　damage：" + work.damageHP);
							CDebug.Logx(CDEnum.BTL, "　PartyData：" + (work.tarParty.IsNull() ? "Null" : work.tarParty.unique));
						}
					}
				}
			}
		}
		/// <summary>
		/// Rebuilds the whole turn order text on each call, with no marking the entry currently
		/// executing.
		/// </summary>
		public void ViewInitiativeList(int no)
		{
			// イニシアチブリストを作成
			var data = FunctionDataSet.Instance.battleCalcF.initiativeData;

			var sb = new StringBuilder();

			
			string color;
			string head, tail;
			string size, sizee;

			for (var n = 0; n < data.Count; ++n)
			{
				// 実行中は赤・味方は緑・敵は青、実行済みは白で表示
				if(n == no)
                {
					color = "red";
					head = "<b>→";
					tail = "</b>";
					size = "<size=17>";
					sizee = "</size>";
				}
				else
                {
					// Index below 5 is the player side, shown green. Enemies are shown blue, and
					// entries already run, where n is below no, are shown white.
					if(data[n].index < 5)
						color = "#bfff7f";
					else
						color = "#7fbfff";

					if(no > n)
						color = "#ffffff";
					head = "";
					tail = "";
					size = "";
					sizee = "";
				}

				// 死亡していたら
				if(data[n].atk.DEATH)
				{
					// Gray for a dead attacker is applied last, so it overrides even the red of
					// the current entry.
					color = "#cccccc";
				}

				sb.Append($"{size}{head}<color={color}>{n:00}順.{(data[n].index < 5 ? "自軍" : "敵軍")}側{data[n].index}番　値:{data[n].val:000}　【{data[n].atk.unique} SK:{data[n].asd.datas.name}(N:{data[n].atk.hp.now}/M:{data[n].atk.hp.max})】</color>{tail}{sizee}\n");

			}
			initiativeView.text.text = sb.ToString();
			initiativeView.OnView();
		}
		/// <summary>
		/// Only hides the view. The text from the last ViewInitiativeList call is left in place.
		/// </summary>
		public void HideInitiativeList()
		{
			initiativeView.OnHide();
		}

		/// <summary>
		/// Order matters here. Passive skills run before the recalculation so that the recalculated
		/// parameters include them, and battle-start skills and the start recast run after it, on
		/// the updated values.
		/// </summary>
		public void ExecCalcBattleInitSkillCalcAll()
        {
			// スキル基本データ格納
			statusFunc.SetBaseSkillBaseBattle(BTL_Player);
			statusFunc.SetBaseSkillBaseBattle(BTL_Enemy);
			
			// パッシブスキル効果処理
			battleFunc.ExecCalcPassiveSkillCalcAll(BTL_Player);
			battleFunc.ExecCalcPassiveSkillCalcAll(BTL_Enemy);

			// パラメータ再計算（パッシブスキル・装飾品反映）
			statusFunc.CalcPartyStatus(new List<PartyData>{BTL_Player, BTL_Enemy},true,false, true, true);
			
			// 戦闘開始時のスキル処理
			battleFunc.ExecCalcBattleInitSkillCalcAll(BTL_Player);
			battleFunc.ExecCalcBattleInitSkillCalcAll(BTL_Enemy);

			// The AB count is set for the player party only.
			statusFunc.SetBaseSkillBaseBattleABCount(BTL_Player);

			// 戦闘開始時に適用されるリキャスト
			battleFunc.ProcRecastBattleStart(BTL_Player, BTL_Enemy);
		}
		#endregion
	}
}
