/*
 * Turns mission table rows into display records and starts or cancels a mission in the user save.
 * Listing builds one record per row, marks whether it can be ordered from the mission conditions,
 * and numbers listidx by position. GetData copies the row's fields and parses special rewards,
 * looking up each item's image. SetMission stores the mission ident, a copy of its row and the
 * berserk value, resets the quest turn, then loads the row's map data and sets the map state to
 * first.
 */
using DataSet;

namespace FunctionSets
{
	//--------------------------------------
	// ミッション受注のデータセット
	public class MissionJunctionFunction : MissionJunction
	{
		public MissionJunctionFunction()
		{
		}

		//--------------------------------------
		// ミッション一覧の取得(挑戦可能かはミッション条件による)
		public override MissionsList GetItemDataList()
		{
			MissionsList data = new MissionsList();

			foreach( MissionDataSet ms in LDMissionDataSet.Instance )
			{
				// Every row is listed, including those whose conditions fail; only enableOrder
				// differs.
				data.Add( GetData( new MissionsData(), ms, new CoreSystem.Conditions.MissionConditions().GetConditions( ms ) ) );
			}
			for( int i = 0; i < data.Count; i++ )
			{
				data[i].listidx = i;
			}
			return data;
		}

		//--------------------------------------
		// MissionDataSet を MissionsData に入れて返す
		public MissionsData GetData( MissionsData dt, MissionDataSet ms, bool enable = true )
		{
			dt.index = ms.id;
			dt.id = ms.ident;
			dt.ident = ms.ident;
			dt.name = ms.name;
			dt.category = ms.category;
			dt.difficulty = ms.difficulty;
			dt.comment = ms.comment;
			dt.limit = ms.limit;
			dt.advanceLimit = ms.advanceLimit;
			dt.moved = ms.moved;
			dt.winConditions = ms.winConditions;
			dt.loseConditions = ms.loseConditions;
			dt.spConditions = ms.spConditions;
			dt.resource[0] = ms.reward.resource[0];
			dt.resource[1] = ms.reward.resource[1];
			dt.enableOrder = enable;
			dt.image = ms.image;
			dt.missionFace = ms.missionFace;
			dt.situation = ms.situation;
			// Both resource entries and the reward copy come from ms.reward, so reward must be
			// non-null with at least two resource entries.
			dt.reward = new RewardData( ms.reward );
			dt.challenge = ms.challenge;

			// 特別報酬 "ID;個数"
			dt.special.Clear();
			foreach( string s in ms.reward.special )
			{
				if ( string.IsNullOrEmpty( s ) ) continue;
				// Entries are split on ';'. "ID;3" gives id ID and value 3, while a bare "ID"
				// gives value 0; the second part must parse as an int. Empty entries are skipped,
				// and an unknown item leaves the image empty.
				string[] sp = s.Split( ';' );
				MissionsData.SpecialData sd = new MissionsData.SpecialData();
				sd.id = sp[0];
				sd.value = sp.Length > 1 ? int.Parse( sp[1] ) : 0;
				ItemDataSet item = LDItemDataSet.Instance.Find( a => a.id == sd.id );
				sd.image = item != null ? item.image : "";
				dt.special.Add( sd );
			}
			return dt;
		}

		//--------------------------------------
		// ミッションを受注する
		// berserk : 狂化値（難易度詳細）
		public void SetMission( string id, int berserk = 0 )
		{
			MissionDataSet ms = LDMissionDataSet.Instance.Find( a => a.ident == id );
			// An unknown id is logged and the save is left unchanged.
			if ( ms == null )
			{
				CDebug.Logx( CDEnum.DATA, "SetMission ミッションが見つからない id= {0}", id );
				return;
			}
			CDebug.Logx( CDEnum.DATA, "SetMission id= {0} berserk= {1} mapdata= {2}", id, berserk, ms.mapdata );

			_user.gameData.quest = ms.ident;
			_user.gameData.questData = new MissionDataSet( ms );
			_user.gameData.difficulty2 = berserk;
			_user.gameData.QuestTurn = 0;

			// マップデータの読み込み
			_user.mapData.LoadMapDataJson0( ms.mapdata );
			_user.mapData.mapstate = UIMapState.first;
		}

		//--------------------------------------
		// 受注を取り消す
		public void ResetMission()
		{
			// Only quest and questData are cleared; berserk, quest turn and loaded map data stay
			// as they were.
			_user.gameData.questData = null;
			_user.gameData.quest = "";
		}
	}
}
