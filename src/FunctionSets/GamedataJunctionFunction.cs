/*
 * Builds a display snapshot of the saved game and reacts to game-loop hooks by changing party,
 * resource and battle data in the save. GamedataJunctionFunction reads gameData and several
 * singletons and fills one GameInfoData with now/max pairs for difficulty, guild, gold and two
 * item categories. In GameLoopEvents, most hooks are empty. The ones with bodies apply mission
 * rewards, add or remove party HP/MP through StatusJunctionFunction, roll treasure drops and fill
 * battleData before a fight. Every lottery method ends in GetDataLottery. It repeats each name by
 * its weight and picks one slot at random, so the pick is weighted.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;

namespace FunctionSets{
	
	public class GamedataJunctionFunction : FunctionSets.GamedataJunction {

		public GamedataJunctionFunction(){}
		
		public override GameInfoData GetGameInfoData(){
			DataSet.GameData g = UserDataSet.Save.gameData;

			GameInfoData e = new GameInfoData();
			e.chapter = CoreSystem.GameDataSaveSet.Instance.rootManagerSaveSet.SaveName; 
			// An empty string stands in when no quest is active, so chapterText is never null.
			e.chapterText = UserDataSet.Save.gameData.questData != null ? UserDataSet.Save.gameData.questData.name : "";
			e.difficulty.now = g.difficulty;
			e.difficulty.max = 0;
			// g.difficulty is used as an index into STR_DIFFICULTY, so it must lie within that
			// array's range or this line throws.
			e.difficultyText = DataSetDef.STR_DIFFICULTY[g.difficulty];
			e.difficulty2.now = g.difficulty2;
			e.difficulty2.max = 5;
			// The shown turn count is the running total plus the turns of the current quest.
			e.turn = g.TotalTurn + g.QuestTurn;
			// Only the first two entries of the returned list are read, so it must hold at least
			// two.
			List<int> s = FunctionDataSet.Instance.partyDataF.GetSkillE01010102();
			e.skills[0] = s[0];
			e.skills[1] = s[1];
			// next takes guildPoint and now takes guildExp. max comes from passing the second
			// entry of GetSurvivalPoint to NextSurvivalPoints.
			e.guild.next = g.guildPoint;
			e.guild.now = g.guildExp;
			
			List<int>gp = ExtraConstants.GetSurvivalPoint();
			
			e.guild.max = ExtraConstants.NextSurvivalPoints(gp[1]);
			// Four guild entries are copied, so g.guild needs at least four elements.
			e.guilds[0] = g.guild[0];
			e.guilds[1] = g.guild[1];	
			e.guilds[2] = g.guild[2];
			e.guilds[3] = g.guild[3];
			e.gold.now = g.resource[0];
			e.gold.max = DataSetDef.MAX_GAMEDATA_RESOURCE;

			FunctionSets.ItemsJunctionFunction ib = new ItemsJunctionFunction();
			// Each GetItemCount result is read as a pair: index 0 becomes now and index 1 becomes
			// max, first for category 0 and then for category 1.
			int[] r = ib.GetItemCount(0);
			e.items0.now = r[0];
			e.items0.max = r[1];
			r = ib.GetItemCount(1);
			e.items1.now = r[0];
			e.items1.max = r[1];
			return e;
		}
	}
	
	public class GameLoopEvents : FunctionDataSets.FunctionDataSetBase{
		
		public GameLoopEvents(){}

		#region SCENE.
		//-----------------------------------------
		/// <summary>
		/// SCENE.
		/// </summary>
		public void OnSceneLoaded(){}
		//-----------------------------------------
		#endregion

		#region EVENT.
		//-----------------------------------------
		/// <summary>
		/// EVENT.
		/// </summary>
		public void OnMissionOrder(){}
		public void OnMissionCancelOrder(){}
		//-----------------------------------------
		#endregion

		#region GAME.
		//-----------------------------------------
		/// <summary>
		/// GAME.
		/// </summary>
		public void OnMissionStart(){}	
		public void OnMissionEnd(int win){
			// Reward slot 0 goes to resource 0 and slot 1 to guildExp. questData must be non-null
			// here. After that, all division forces are cleared and the HP/MP gauges are reset.
			_user.gameData.resource[0] += _user.gameData.questData.reward.resource[0];  // GOLD.
			_user.gameData.guildExp += _user.gameData.questData.reward.resource[1]; // EXP.

			_user.divisions.ClearForceAll();
			
			FunctionDataSet.Instance.partyDataF.InitHPMPGauge();
		}
		public void OnMapSceneStart(bool ev){}
		public void OnMapSceneEnd(){}
		//-----------------------------------------
		#endregion

		#region TURN.
		//-----------------------------------------
		/// <summary>
		/// TURN.
		/// </summary>
		public void OnTurnStart(){}	
		public void OnTurnEnd(){}
		public void OnBattle(){}
		public void OnBattleEnd(){}
		public void OnPlayerMove(int id){}
		//-----------------------------------------
		#endregion

		#region EMEMY TURN.
		//-----------------------------------------
		/// <summary>
		/// EMEMY TURN.
		/// </summary>
		public void OnEnemyTurnStart(){}
		public void OnEnemyTurnBattleEnd(){}
		public void OnEnemyTurnEnd(){}
		//-----------------------------------------
		#endregion

		#region CHECK.
		//-----------------------------------------
		/// <summary>
		/// CHECK.
		/// </summary>
		public void OnMapCheck(){}
		public void OnMapSceneCamp(){
			// ダンジョンから生還したら全回復.
			FunctionDataSet.Instance.partyDataF.InitHPMP();
		}
		public void OnEndCheck(MapScene.MapScene2Events.EndState st){}			
		public bool TargetTownCheck(bool b){		
			return true;
		}
		public void OnOpenCheck(){
			Debug.Log(StringExtensions.Yellow("Call OnOpenCheck"));
			ItemsJunctionFunction iif = new ItemsJunctionFunction();
			// A fresh ItemsJunctionFunction is created for each call; no state is kept between
			// checks.
			iif.ItemOpenCheck();
		}
		public void SetMissionPhase(int n){}
		//-----------------------------------------

		#region TRAP work.
		//-----------------------------------------
		/// <summary>
		/// TRAP work.
		/// </summary>
		public void OnPlayerTrap(DataSet.MapData m, double subperhp = 0.0, double subpermp = 0.0)
		{
			Debug.Log(StringExtensions.Yellow("Call OnPlayerTrap"));

			FunctionSets.StatusJunctionFunction sif = new StatusJunctionFunction();
			// Negative percentages are clamped to zero. When both end up zero, the map option
			// chooses the loss: "bomb" takes 0.25 HP, "poison" takes 0.2 MP and any other option
			// takes 0.1 HP. For example, OnPlayerTrap(m, -0.5, 0) with option "poison" becomes (0,
			// 0), so SubPerHPMP(0.0, 0.2) runs.
			subperhp = subperhp < 0.0 ? 0.0 : subperhp;
			subpermp = subpermp < 0.0 ? 0.0 : subpermp;
			if (subperhp == 0.0 && subpermp == 0.0)
			{
				switch (m.option)
				{
				default:
				{
					sif.SubPerHPMP(0.1, 0.0);
					break;
				}
				case "bomb":
				{
					sif.SubPerHPMP(0.25, 0.0);
					break;
				}
				case "poison":
				{
					sif.SubPerHPMP(0.0, 0.2);
					break;
				}
				}
			}
			else
			{
				// Any positive argument skips the option table and is passed on as given.
				sif.SubPerHPMP(subperhp, subpermp);
			}
		}
		//-----------------------------------------

		//-----------------------------------------
		/// <summary>
		/// TRAP work.
		/// </summary>
		public void OnPlayerTrapDown(DataSet.MapData m, double subperhp = 0.0, double subpermp = 0.0)
		{
			Debug.Log(StringExtensions.Yellow("Call OnPlayerTrapDown"));
			FunctionSets.StatusJunctionFunction sif = new StatusJunctionFunction();
			subperhp = subperhp < 0.0 ? 0.0 : subperhp;
			subpermp = subpermp < 0.0 ? 0.0 : subpermp;
			// Unlike OnPlayerTrap, the option does not change the default here; zero arguments
			// always take 0.1 HP.
			if (subperhp == 0.0 && subpermp == 0.0)
			{
				var t = m.option;
				sif.SubPerHPMP(0.1, 0.0);
			}
			else
			{
				sif.SubPerHPMP(subperhp, subpermp);
			}
		}
		//-----------------------------------------
		#endregion

		//-----------------------------------------
		/// <summary>
		/// TREASURE BOX GET ITEM.
		/// </summary>
		public List<ItemsData> OnPlayerGetItem(DataSet.MapData m)
		{
			List<ItemsData> res = new List<ItemsData>();
			// A map entry whose admin value is 22 returns an empty list. Otherwise at most one
			// drop is rolled from the treasure box named by the option.
			if(m.admin != 22){
				var it = GetItemDataLotteryDrop(m.option);
				foreach(var item in it){
					CDebug.Logx(CDEnum.DATA, "GetItemDataLotteryDrop= {0},{1},{2},{3}",item.id,item.name,item.type,item.number);
					ItemsData dt;
					// type is stamped by GetItemDataLotteryDrop: 1 for equipment, which becomes
					// new unit data, and 0 for items, which are added to stock with their number.
					if(item.type == 1){
						dt = CreateUnitDataEquip(item,true);
					}
					else{
						dt = CreateItemData(item, item.number);
					}
					res.Add(dt);
				}
			}
			return res;
		}
		//-----------------------------------------
		/// <summary>
		/// TRAP work.
		/// </summary>
		public void OnPlayerHealPoint(DataSet.MapData m, double addperhp = 0.0, double addpermp = 0.0)
		{
			// Forwards unchanged to PlayerHealPoint.
			PlayerHealPoint(m, addperhp, addpermp);
		}
		public void PlayerHealPoint(DataSet.MapData m, double addperhp = 0.0, double addpermp = 0.0)
		{
			FunctionSets.StatusJunctionFunction sif = new StatusJunctionFunction();
			addperhp = addperhp < 0.0 ? 0.0 : addperhp;
			addpermp = addpermp < 0.0 ? 0.0 : addpermp;
			// Zero or negative amounts on both sides mean full recovery of HP and MP. Any positive
			// amount adds that percentage instead.
			if (addperhp == 0.0 && addpermp == 0.0)
			{
				var t = m.option;
				sif.FullHPMP(true, true);
			}
			else
			{
				sif.AddPerHPMP(addperhp, addpermp);
			}
		}

		//-----------------------------------------
		/// <summary>
		/// ITEM GET
		/// </summary>
		public ItemsData CreateUnitDataEquip(DataSet.DropItem di, bool flgUp)
		{
			// The dungeon stone-range constant and flgUp are passed to unitDataF. The new unit is
			// then converted to ItemsData through GetData with 0.
			DataSet.UnitData ud = FunctionDataSet.Instance.unitDataF.CreateUnitDataEquip(di.id, flgUp, ExtraConstants.MAX_MSTONE_RANGE_DUNGEON);

			FunctionSets.ItemsJunctionFunction iif = new FunctionSets.ItemsJunctionFunction();
			return iif.GetData(ud, 0);
		}
		public ItemsData CreateItemData(DataSet.DropItem di, int cnt = 1)
		{
			DataSet.ItemData id = UserDataSet.Save.itemData.GetItem(di.id);
			// Items whose flags equal 3 are counted in mstoneData rather than the item inventory;
			// both paths add cnt.
			if (id.datas.flags == 3)
			{
				UserDataSet.Save.mstoneData.GSEMStoneDataAddNumber(id.datas.id, cnt);
			}
			else
			{
				FunctionDataSet.Instance.itemDataF.AddNumber(di.id, cnt);
			}
			FunctionSets.ItemsJunctionFunction iif = new FunctionSets.ItemsJunctionFunction();
			ItemsData itd = iif.GetData(id, 0);
			// number is overwritten with cnt, so the returned entry shows the amount gained rather
			// than the total held.
			itd.number = cnt;
			return itd;
		}
		public List<DataSet.DropItem> GetItemDataLotteryDrop(string id)
		{	
			List<DataSet.DropItem> res = new List<DataSet.DropItem>();
			Debug.LogFormat("GetItemDataLotteryDrop.id = {0}", id);
			// An id with no matching treasure box leaves res empty.
			var di = DataSet.LDTreasureBoxDataSet.Instance.Find(a => a.id == id);
			Debug.LogFormat("GetItemDataLotteryDrop.dp = {0}",di);
			if(di != null){
				List<DataSet.DropItem> dr = new  List<DataSet.DropItem>();
				foreach(var item in di.dropItem){
					// type is written onto each DropItem itself, so OnPlayerGetItem can tell items
					// (0) from equipment (1).
					item.type = 0;
					// Each entry is added rate times, which weights the draw. Example: item A with
					// rate 3 and equipment B with rate 1 give A,A,A,B, so A wins three times in
					// four.
					for(int i = 0; i < item.rate; i++){
						dr.Add(item);
					}					
				}
				foreach(var item in di.dropEquip){
					item.type = 1;
					for(int i = 0; i < item.rate; i++){
						dr.Add(item);
					}					
				}
				Debug.LogFormat("GetItemDataLotteryDrop.Count = {0}",dr.Count);
				// The int overload of Random.Range excludes the maximum, so ix runs from 0 to
				// Count-1.
				int ix = UnityEngine.Random.Range(0,dr.Count);

				res.Add(dr[ix]);
			}
			
			Debug.LogFormat("GetItemDataLotteryDrop ({0}) = {1}", _user.gameData.difficulty, res.Count > 0 ? res[0].name : "");
			return res;
		}
		public string[] GetItemDataLottery(string dat)
		{
			// Only the first three of the five slots are filled; the rest stay null.
			string[] res = new string[5];
			string[] t = new string[]{"item1","crest1"};
			// Difficulty 3 uses the item2/crest2 tags and 4 uses item3/crest3; every other value
			// keeps item1/crest1. Tags are matched by substring.
			if(_user.gameData.difficulty == 3){
				t = new string[]{"item2","crest2"};
			}
			if(_user.gameData.difficulty == 4){
				t = new string[]{"item3","crest3"};
			}
			// Entries are split at '@' into name and weight. The winning name is then read as
			// tag=id:value. For example, "item1=abc:2@5" has weight 5 and gives res
			// {"item1","abc","2"}.
			string pres = GetParseDataLottery2(dat,t,'@');
			string[] psp = pres.Split('=');
			string[] pr = psp[1].Split(':');
			res[0] = psp[0];
			res[1] = pr[0];
			res[2] = pr[1];
			var ji = new ItemsJunctionFunction();
			// The lookup result is only logged.
			DataSet.ItemDataSet id = DataSet.LDItemDataSet.Instance.Find(a => a.id == pr[0]);
			Debug.LogFormat("GetItemDataLottery ({0}) = {1}:{2}:{3}={4}",_user.gameData.difficulty, res[0], res[1],res[2],id);
			return res;
		}
		public string GetParseDataLottery(string dat)
		{
			// Input is ';'-separated name:weight pairs, and each weight must parse as an int.
			List<string> sp = DataSet.MapDataUtility.OptionParseSplit2(dat,';');
			List<string> ss = new List<string>();
			List<int> s = new List<int>();
			for(int i = 0; i < sp.Count; i++){
				var t = sp[i].Split(':');
				ss.Add(t[0]);
				s.Add(int.Parse(t[1]));
			}
			return GetDataLottery(ss, s);
		}
		public string GetParseDataLottery2(string dat, string[] ta, char spl = ':')
		{
			List<string> sp = DataSet.MapDataUtility.OptionParseSplit2(dat,';');
			List<string> ss = new List<string>();
			List<int> s = new List<int>();
			for(int i = 0; i < sp.Count; i++){
				for(int j = 0; j < ta.Length; j++){
					// Only entries containing one of the tags are kept. The break stops an entry
					// from being added twice when it matches several tags.
					if(sp[i].Contains(ta[j])){
						var t = sp[i].Split(spl);
						ss.Add(t[0]);
						s.Add(int.Parse(t[1]));
						break;
					}
				}
			}
			return GetDataLottery(ss, s);
		}
		public string GetEnemyDataLottery(List<string> dat, List<float> p)
		{
			List<int> s = new List<int>();
			foreach(var t in p){
				// The cast truncates, so a weight of 2.9 counts as 2 and 0.5 counts as 0, which
				// drops that entry.
				s.Add((int)t);
			}
			return GetDataLottery(dat, s);
		}
		public string GetDataLottery(List<string> dat, List<int> p){
			List<string> n = new List<string>();
			for(int i = 0; i < dat.Count; i++){
				// Null or empty names are skipped, and a weight of zero or less adds nothing. p
				// must be at least as long as dat.
				if(!string.IsNullOrEmpty(dat[i])){
					for(int j = 0; j < p[i]; j++){
						n.Add(dat[i]);
					}
				}
			}
			// A uniform pick over the expanded list is a weighted pick. For example, dat {"a","b"}
			// with p {1,3} gives a,b,b,b, so "b" is chosen three times in four.
			int pk = UnityEngine.Random.Range(0,n.Count);
			string dbg = "";
			// The joined names are built only for the log line.
			for(int i = 0; i < dat.Count; i++){
				dbg += dat[i] + ":";
			}
			Debug.LogFormat(StringExtensions.Yellow("ret = {0} ck = {1} m = {2}"), n[pk], pk, dbg);
			return n[pk];
		}

		#region BATTLE DATA work.
		//-----------------------------------------
		/// <summary>
		/// SetEnemyData.
		/// </summary>
		public void SetEnemyData(string n, bool ev = false)
		{
			// n must parse as an int. The enemy party is built from it and then read back from
			// enemy slot 0, which CreatePartyDataEnemy is expected to fill.
			Debug.Log(StringExtensions.Yellow(StringExtensions.Params("SetEnemyData = {0}",n)));
			//敵チーム１に引数のデータを入れます。
			FunctionDataSet.Instance.partyDataF.CreatePartyDataEnemy(new int[]{ int.Parse(n) });
			//チームデータを取り出す
			DataSet.PartyData pa = _user.partys.enemy[0];
			_user.gameData.battleData.events = ev;//ダンジョンイベント扱い
			_user.gameData.battleData.field = pa.EnemyPartyData.stage;//ステージ
			_user.gameData.battleData.point = pa.EnemyPartyData.field;//フィールド
			_user.gameData.battleData.enemyData = int.Parse(n);//エネミーデータ
			
			Debug.LogFormat(StringExtensions.Red("SetEnemyData({0}) = field = {1}, field = {2}, field = {3}"), n, _user.gameData.battleData.field, _user.gameData.battleData.point, _user.gameData.battleData.enemyData);
		}
		//-----------------------------------------
		/// <summary>
		/// SetEventEnemyData.
		/// </summary>
		public void SetEventEnemyData(int p, bool ev = true)
		{
			// With no active quest nothing changes. p is stored as evbattlesIndex and picks the
			// enemy party id from evbattles; that party's index becomes enemyData.
			// battleData.point is not touched here.
			if (UserDataSet.Save.gameData.questData != null)
			{
				DataSet.MissionDataSet ms = UserDataSet.Save.gameData.questData;
				ms.evbattlesIndex = p;
				DataSet.EnemyPartyDataSet ep = DataSet.LDEnemyPartyDataSet.Instance.Find(a => a.id == ms.evbattles[ms.evbattlesIndex]);
				_user.gameData.battleData.enemyData = ep.index;
				_user.gameData.battleData.events = ev;
				_user.gameData.battleData.field = ep.stage;
				Debug.LogFormat(StringExtensions.Red("SetEnemyData({0}) = {1}, {2}, {3}"), p, _user.gameData.battleData.enemyData, _user.gameData.battleData.events, _user.gameData.battleData.field);
			}
		}
		//-----------------------------------------
		#endregion

		public bool SetLinkUnLockBaseItem(DataSet.MapData mp)
		{
			// Returns false for every map entry.
			return false;
		}
		//-----------------------------------------
		#endregion
	}
}
