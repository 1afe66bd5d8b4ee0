/*
 * Decides whether a mission entry is currently available, from its display id, its predecessor and
 * opening scenarios, and the player's scene log, flags and heroine data. The first character of
 * display picks the branch: "s" main scenarios, "x"/"z" heroine scenarios, "o" other entries. For
 * s, x and z, a scene already in the log is rejected up front; each branch then checks its own
 * prerequisites and a per-id switch. Every scene lookup goes through checkSceneLog, so all results
 * depend on that shared scene log.
 */
using System;

using UnityEngine;

using DataSet;

namespace CoreSystem.Conditions {
	//--Mission条件クラス
	internal class MissionConditions :ConditionsBase {

		public MissionConditions (){}

		public override bool GetConditions( object id ){
			// id must be a MissionDataSet; any other type throws InvalidCastException here.
			MissionDataSet condition = (MissionDataSet)id;
			var	ident = condition.ident;	//--識別子

			//-- debug
			var debug = new string[]{ "oDebug" };
			// Only logs the entry's fields when display is "oDebug"; it never affects the result.
			foreach( var value in debug ){
				if( value == condition.display ){
					Debug.Log("display:"+condition.display+", preScenario:"+condition.preScenario+", openScenario:"+condition.openScenario );
					break;
				}
			}

			// An ident shorter than two characters, or an empty display, rejects the entry before
			// any flag is read.
			if( string.IsNullOrEmpty(ident) || ident.Length< 2 || string.IsNullOrEmpty(condition.display) ){
				//--識別子が無い もしくは2文字以下、defaultデータが無い
				return false;
			}

			// Without a recorded last main scenario nothing is available yet; the stored value
			// must be a string or the cast below throws.
			if( !_Flg.ContainsKey( "lastMainScenario" ) ){
				return false;
			}
			var lastMainScenario = (string)_Flg[ "lastMainScenario" ];
			// The category letter, e.g. "xa01" gives "x" and "s1214_ed" gives "s".
			var prefix = condition.display[ 0 ].ToString();
			if(	prefix == "s" || prefix == "x" || prefix == "z" ){
				// Scene entries are one-shot: once the display id itself is logged, the entry is
				// gone.
				if( checkSceneLog(condition.display) ) {//--既に見ている
					return false;
				}
			}

			if( prefix == "s" ){
				//--シナリオ
				if( 0 < condition.preScenario.Length  && condition.preScenario != lastMainScenario ){
					return false;
				}

				var unitAdvId= condition.display[1].ToString();
				var addheroineData = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == unitAdvId;
									});

				HeroineData heroineA = new HeroineData();
				var findheroineA = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "a";
									});
				var findheroineB = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "b";
									});
				var findheroineC = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "c";
									});
				var findheroineD = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "d";
									});
				var findheroineE = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "e";
									});
				var findheroineF = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "f";
									});
				var findheroineG = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "g";
									});

				// Trimmed before matching, so trailing spaces in the data still reach these ending
				// cases; the x/z switch below matches display untrimmed.
				switch( condition.display.Trim() ){
					case "s1214_ed":
						return checkSceneLog("s1213") && checkSceneLog("za07h");
					case "s1215_ed":
						return checkSceneLog("s1213") && checkSceneLog("zb06h");
					case "s1216_ed":
						return checkSceneLog("s1213") && checkSceneLog("zc06h");
					case "s1217_ed":
						// Needs heroines d, e, f and g to exist in heroineData, since a missing
						// one leaves null and reading love throws. Their love must sum above 4:
						// 1+1+1+2=5 passes, 1+1+1+1=4 fails.
						return checkSceneLog("s1213")
						&& checkSceneLog("zd03h") && checkSceneLog("ze03h") && checkSceneLog("zf03h") && checkSceneLog("zg03h") 
						&&((findheroineD.love + findheroineE.love + findheroineF.love + findheroineG.love) > 4);
					case "send":
						// The final ending opens after s1213 and stays until "send" itself is
						// logged.
						return checkSceneLog("s1213") && !checkSceneLog("send");
				}
				// Any other s display passes once the predecessor check above holds.
				return true;
			} else if( prefix == "x" || prefix == "z" ){	//--個別シナリオ
				// The second character names the heroine, e.g. "xa01" gives "a", matched against
				// the advId from SetStatusData(0).
				var unitAdvId		= condition.display[1].ToString();
				var addheroineData 	= _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == unitAdvId;
									});

				// Only the presence of the openIndeviScenario key is checked, not its value; a
				// display whose heroine is not in heroineData is rejected.
				if( !_Flg.ContainsKey("openIndeviScenario") || addheroineData == null ){
					return false;
				}
				//--解放されていない
				if( !addheroineData.scenarioSelectable ){
					return false;
				}
				var openScenario = condition.openScenario;
				// A non-empty openScenario must already be in the scene log.
				if( 0 < condition.openScenario.Length  && !checkSceneLog(openScenario) ){
					return false;
				}

				HeroineData heroineA = new HeroineData();
				var findheroineA = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "a";
									});
				var findheroineB = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "b";
									});
				var findheroineC = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "c";
									});
				var findheroineD = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "d";
									});
				var findheroineE = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "e";
									});
				var findheroineF = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "f";
									});
				var findheroineG = _userData.heroineData.Find(
									delegate(HeroineData a){
										return	a != null &&
												a.SetStatusData(0).advId == "g";
									});

				if( prefix == "x" || prefix == "z" ){
					// Here the predecessor is compared with this heroine's own lastScenario, not
					// the main lastMainScenario used by the s branch.
					if( 0 < condition.preScenario.Length  && condition.preScenario != addheroineData.lastScenario )
					{
						return false;	//--直前のシナリオがOpenのシナリオと違う
					}
					// Most x cases open a window: the starting main scene is logged, the closing
					// one is not, and the entry is unseen. For "xa02" with s0403 logged, s0404
					// unlogged and xa02 unlogged the result is true; logging s0404 closes it. Most
					// z..h cases also need the previous step of the same chain, e.g. zb03h needs
					// zb02h.
					switch( condition.display ){
						case "xa01":
							return	checkSceneLog("s0107") && !checkSceneLog("s0403") && !checkSceneLog("xa01");
						case "xa02":
							return	checkSceneLog("s0403") && !checkSceneLog("s0404") && !checkSceneLog("xa02");
						case "xa03":
							return	checkSceneLog("s0606") && !checkSceneLog("s1102") && !checkSceneLog("xa03");
						case "xa04":
							return	checkSceneLog("s1102") && !checkSceneLog("s1104") && !checkSceneLog("xa04");

						//--1025 突入用のシナリオ
						case "za02h":
							return	checkSceneLog("s0302") && !checkSceneLog("s0403") && !checkSceneLog("za02");
						case "za03h":
							return	checkSceneLog("s0403") && checkSceneLog("za02h") && !checkSceneLog("s0703") && !checkSceneLog("za03h");
						case "za04h":
							return	checkSceneLog("s0703") && checkSceneLog("za03h") && !checkSceneLog("s1002") && !checkSceneLog("za04h");
						case "za05h":
							return	checkSceneLog("s1002") && checkSceneLog("za04h") && !checkSceneLog("s1102") && !checkSceneLog("za05h");
						case "za06h":
							return	checkSceneLog("s1002") && checkSceneLog("za05h") && !checkSceneLog("s1119") && !checkSceneLog("za06h");
						case "za07h":
							// The last step of the chain also needs heroine a's love to be exactly
							// 2; 1 or 3 fails.
							return	checkSceneLog("s1002") && checkSceneLog("za06h") && !checkSceneLog("s1201") && !checkSceneLog("za07h")
										&& findheroineA.love == 2 ;

						case "xb01":
							return	checkSceneLog("s0109") && !checkSceneLog("s0408") && !checkSceneLog("xb01");
						case "xb02":
							return	checkSceneLog("s0408") && !checkSceneLog("s0703") && !checkSceneLog("xb02");
						case "xb03":
							return	checkSceneLog("s0703") && !checkSceneLog("s1102") && !checkSceneLog("xb03");
						case "xb04":
							return	checkSceneLog("s1102") && !checkSceneLog("s1104") && !checkSceneLog("xb04");
						case "zb02h":
							return	checkSceneLog("s0403") && checkSceneLog("zb01h") && !checkSceneLog("s0703") && !checkSceneLog("zb02h");
						case "zb03h":
							return	checkSceneLog("s0703") && checkSceneLog("zb02h") && !checkSceneLog("s1002") && !checkSceneLog("zb03h");
						case "zb04h":
							return	checkSceneLog("s1002") && checkSceneLog("zb03h") && !checkSceneLog("s1102") && !checkSceneLog("zb04h");
						case "zb05h":
							return	checkSceneLog("s1102") && checkSceneLog("zb04h") && !checkSceneLog("s1119") && !checkSceneLog("zb05h");
						case "zb06h":
							// Like za07h, this step needs heroine b's love to be exactly 2.
							return	checkSceneLog("s1119") && checkSceneLog("zb05h") && !checkSceneLog("s1201") && !checkSceneLog("zb06h")
										&& findheroineB.love == 2;

						case "xc01":
							return	checkSceneLog("s0601") && !checkSceneLog("s0606") && !checkSceneLog("xc01");
						case "xc02":
							return	checkSceneLog("s0606") && !checkSceneLog("s1002") && !checkSceneLog("xc02");
						case "xc03":
							return	checkSceneLog("s1002") && !checkSceneLog("s1102") && !checkSceneLog("xc03");
						case "xc04":
							return	checkSceneLog("s1102") && !checkSceneLog("s1104") && !checkSceneLog("xc04");
						case "zc02h":
							return	checkSceneLog("s0606") && checkSceneLog("zc01h") && !checkSceneLog("s0803") && !checkSceneLog("zc02h");
						case "zc03h":
							return	checkSceneLog("s0803") && checkSceneLog("zc02h") && !checkSceneLog("s1002") && !checkSceneLog("zc03h");
						case "zc04h":
							return	checkSceneLog("s1002") && checkSceneLog("zc03h") && !checkSceneLog("s1102") && !checkSceneLog("zc04h");
						case "zc05h":
							return	checkSceneLog("s1102") && checkSceneLog("zc04h") && !checkSceneLog("s1201") && !checkSceneLog("zc05h");
						case "zc06h":
							// Needs heroine c's love to be exactly 2.
							return	checkSceneLog("s1119") && checkSceneLog("zc05h") && !checkSceneLog("s1201") && !checkSceneLog("zc06h")
										&& findheroineC.love == 2;

						case "xd01":
							return	checkSceneLog("s0606") && !checkSceneLog("s0803") && !checkSceneLog("xd01");
						case "xd02":
							return	checkSceneLog("s0803") && !checkSceneLog("s1002") && !checkSceneLog("xd02");
						case "xd03":
							return	checkSceneLog("s1002") && !checkSceneLog("s1007") && !checkSceneLog("xd03");
						case "xd04":
							return	checkSceneLog("s1007") && !checkSceneLog("s1103") && !checkSceneLog("xd04");
						case "zd02h":
							return	checkSceneLog("s0803") && checkSceneLog("zd01h") && !checkSceneLog("s1102") && !checkSceneLog("zd02h");
						case "zd03h":
							return	checkSceneLog("s1102") && checkSceneLog("zd02h") && !checkSceneLog("s1201") && !checkSceneLog("zd03h");

						case "xe01":
							return	checkSceneLog("s1002") && !checkSceneLog("s1007") && !checkSceneLog("xe01");
						case "xe02":
							return	checkSceneLog("s1007") && !checkSceneLog("s1102") && !checkSceneLog("xe02");
						case "xe03":
							return	checkSceneLog("s1102") && !checkSceneLog("s1119") && !checkSceneLog("xe03");
						case "xe04":
							return	checkSceneLog("s1119") && !checkSceneLog("s1201") && !checkSceneLog("xe04");
						case "ze02h":
							return	checkSceneLog("s1007") && checkSceneLog("ze01h") && !checkSceneLog("s1119") && !checkSceneLog("ze02h");
						case "ze03h":
							return	checkSceneLog("s1119") && checkSceneLog("ze02h") && !checkSceneLog("s1201") && !checkSceneLog("ze03h");

						case "xf01":
							return	checkSceneLog("s0408") && !checkSceneLog("s0608") && !checkSceneLog("xf01");
						case "xf02":
							return	checkSceneLog("s0502") && !checkSceneLog("s0608") && !checkSceneLog("xf02");
						case "xf03":
							return	checkSceneLog("s0601") && !checkSceneLog("s1007") && !checkSceneLog("xf03");
						case "xf04":
							return	checkSceneLog("s1007") && !checkSceneLog("s1201") && !checkSceneLog("xf04");
						case "zf02h":
							return	checkSceneLog("s0408") && checkSceneLog("zf01h") && !checkSceneLog("s1102") && !checkSceneLog("zf02h");
						case "zf03h":
							return	checkSceneLog("s1102") && checkSceneLog("zf02h") && !checkSceneLog("s1201") && !checkSceneLog("zf03h");

						case "xg01":
							return	checkSceneLog("s1102") && !checkSceneLog("s1119") && !checkSceneLog("xg01");
						case "xg02":
							return	checkSceneLog("s1102") && checkSceneLog("xg01") && !checkSceneLog("s1119") && !checkSceneLog("xg02");
						case "xg03":
							return	checkSceneLog("s1119") && checkSceneLog("xg02") && !checkSceneLog("s1201") && !checkSceneLog("xg03");
						case "xg04":
							return	checkSceneLog("s1119") && checkSceneLog("xg03") && !checkSceneLog("s1201") && !checkSceneLog("xg04");
						case "zg02h":
							return	checkSceneLog("s1102") && checkSceneLog("zg01h") && !checkSceneLog("s1119") && !checkSceneLog("zg02h");
						case "zg03h":
							return	checkSceneLog("s1119") && checkSceneLog("zg02h") && !checkSceneLog("s1201") && !checkSceneLog("zg03h");

						//--開放イベント
						case "zh01h":
							return	checkSceneLog("s0403") && !checkSceneLog("s0601") && !checkSceneLog("zg01h");
						case "zi01h":
							return	checkSceneLog("s0408") && !checkSceneLog("s0601") && !checkSceneLog("zi01h");
						case "zi02h":
							return	checkSceneLog("s0601") && !checkSceneLog("s1201") && !checkSceneLog("zi02h");

						case "zw01h":
							// The zw entries combine two heroines' chains: both listed scenes must
							// be logged, inside the main window before s1201.
							return	checkSceneLog("s1102") && checkSceneLog("za06h") && checkSceneLog("zb05h") && !checkSceneLog("s1201") && !checkSceneLog("zw01h");
						case "zw02h":
							return	checkSceneLog("s1002") && checkSceneLog("zc04h") && checkSceneLog("zd02h") && !checkSceneLog("s1201") && !checkSceneLog("zw02h");
						case "zw03h":
							return	checkSceneLog("s1007") && checkSceneLog("zf02h") && checkSceneLog("zd02h") && !checkSceneLog("s1201") && !checkSceneLog("zw03h");
						case "zw04h":
							return	checkSceneLog("s1119") && checkSceneLog("ze02h") && checkSceneLog("zg02h") && !checkSceneLog("s1201") && !checkSceneLog("zw04h");
					}
				}
				// An x or z display that matches no case passes once the heroine, openScenario and
				// predecessor checks hold.
				return true;
			}
			else if( prefix == "o" ){	//--その他
				switch( condition.display ){
					case "osystem":
						// Available only until s1213 is logged.
						return	!checkSceneLog("s1213");
					case "oRPG100":
						return	checkSceneLog( "s0105_2" );
					case "oRPG101":
						return checkSceneLog("s0209");
					case "oRPG102":
						return checkSceneLog("s0403");
					case "oRPG103":
						return checkSceneLog("s0407");
					case "oRPG104":
						return checkSceneLog("s0513");
					case "oRPG105":
						return checkSceneLog("s0612");
					case "oRPG106":
						return checkSceneLog("s0805");
					case "oRPG107":
						return checkSceneLog("s0911");
					case "oRPG108":
						return checkSceneLog("s1104");
					case "oRPG109":
						return checkSceneLog("s1118");
					case "oRPG110":
						return checkSceneLog("s1208");
					case "oRPG049":
						// Also needs a difficulty above 0, so difficulty 0 keeps it closed even
						// after s1211.
						return checkSceneLog("s1211") && UserDataSet.Save.gameData.difficulty > 0;
				}
			}
			// Reached by an "o" display with no case and by any prefix other than s, x, z or o.
			return false;
		}

		/// <summary>
		/// Ignores id and always reports 0.
		/// </summary>
		public int	GetClear( string id ){
			return 0;
		}

		/// <summary>
		/// Forwards to the node event class, so every check in this class reads the same scene log.
		/// </summary>
		public bool checkSceneLog(string t){
			return CoreSystem.RootManager.DefaultNodeEventClass.checkSceneLog(t);
		}
	}
}
