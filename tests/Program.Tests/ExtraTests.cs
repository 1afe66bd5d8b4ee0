/*
 * Drives the game through Host.Player's click and find commands and Engine's frame stepping,
 * checking the screens reached from the title's tool panel and then round-tripping the DORREZO tag
 * classes. The UI helpers boot or start at a scene and click object paths. They click only once an
 * object exists and the GraphicRaycaster above it is enabled. Each UI test checks the RootManager
 * node, the active scene or save flags, and ends by asserting that Engine.Exceptions is empty.
 * Each tag test fills a code, encodes it, splits the text at blanks, decodes it into a fresh
 * instance and compares fields.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BattleSystem_DORREZO;
using CoreSystem;
using CoreSystem.AdvSystem;
using CoreSystem.RootManager;
using Host;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	public class ExtraTests
	{
		/// <summary>
		/// Player writes any response to the command into the StringWriter, so asserting it stays
		/// empty makes every message from Player fail the test instead of letting a click pass
		/// silently.
		/// </summary>
		static void Click(string path)
		{
			var output = new StringWriter();
			Player.Command("click " + path, output);
			Assert.Equal("", output.ToString());
		}

		/// <summary>
		/// Presence alone counts: the tests use this both for shown and for hidden checks, so an
		/// object Find does not return reads as hidden.
		/// </summary>
		static bool Active(string path) { return Player.Find(path) != null; }

		/// Runs until the object at path is there and its canvas takes input.
		static void WaitFor(string path)
		{
			// The && short-circuits, so GetComponentInParent runs only once the object exists. The
			// path must lie under a GraphicRaycaster, or .enabled throws. The path doubles as the
			// failure message, so a timeout after 1000 frames names the object.
			Assert.True(Engine.RunUntil(() => Active(path) && Player.Find(path).transform.GetComponentInParent<UnityEngine.UI.GraphicRaycaster>().enabled, 1000), path);
		}

		/// <summary>
		/// The tests compare this name with node names such as "Special", "Town", "Mission" and
		/// "r_s0000".
		/// </summary>
		static string Node() { return RootManager.Instance.GetCurrentNode().Name; }

		/// Starts from a scene, as the host's argument does, with new save roots.
		internal static void StartAt(string scene)
		{
			// Clearing both roots before Player.Start makes the scene build its save data anew
			// rather than reuse what an earlier test left.
			UserDataSet.Save = null;
			GameDataSaveSet.SetInstance(null);
			Player.Start(scene);
		}

		/// Boots, walks to the title and opens its tool panel.
		static void ToolPanel()
		{
			// Boot also replaces Game.Log, so log checks after this see only this run.
			Game.Boot();
			WaitFor("SettingCanvas/DammyJumpButton");
			Click("SettingCanvas/DammyJumpButton");
		}

		/// From the title's tool panel to the gallery (node "Special"), its scene list shown.
		static void Gallery()
		{
			// SystemDataSet.Save is not reset by Game.Boot, which clears only the user and game
			// save roots. Emptying both logs makes the gallery's lock state depend only on what
			// the test adds.
			SystemDataSet.Save.advDataControl.sceneLog.Clear();
			SystemDataSet.Save.advDataControl.imageLog.Clear();
			ToolPanel();
			Click("SettingCanvas/DammyJump/Block3");
			WaitFor("ExtraCanvas/Mode/mode2");
			Click("ExtraCanvas/Mode/mode2");
		}

		/// <summary>
		/// Tests append an index and a child name, as in "0/_image", "1/_lock", "0/Play" or
		/// "0/View".
		/// </summary>
		const string Item = "ExtraCanvas/H/panel/Select/item";

		[Fact]
		public void GalleryListsOnlyWhatWasUnlocked()
		{
			Gallery();
			// With empty logs the list holds exactly two entries: item 0 open with its image, item
			// 1 locked, and no item 2.
			Assert.True(Active(Item + "0/_image"));
			Assert.False(Active(Item + "0/_lock"));
			Assert.True(Active(Item + "1/_lock"));
			Assert.False(Active(Item + "2"));
			Assert.Equal(50, GameObject.Find("ExtraCanvas/H/panel/Par").GetComponent<CoreSystem.Expander.ValueControl>().value1);

			// a locked scene doesn't replay; once seen, the list opens it when it's shown again
			Click(Item + "1/Play");
			// Play on a locked entry leaves the node at "Special", so nothing replays.
			Assert.Equal("Special", Node());
			// The lock is read when the list is built: mode0 removes the items and mode2 rebuilds
			// them, and only then does item 1 lose its lock.
			SystemDataSet.Save.advDataControl.SetSceneLog("S_s0101");
			Click("ExtraCanvas/Mode/mode0");
			Assert.False(Active(Item + "1"));
			Click("ExtraCanvas/Mode/mode2");
			Assert.False(Active(Item + "1/_lock"));
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void CgViewerShowsOnlySeenImagesAndClosesAfterTheLast()
		{
			Gallery();
			// The image is logged after the list is open but before View, so the viewer reads the
			// image log when it opens. The Game.Log checks show it loads the _02 image and skips
			// the unlogged _01.
			SystemDataSet.Save.advDataControl.imageLog.Add("ev_s0000_02");
			Click(Item + "0/View");
			WaitFor("ViewCanvas/panel/Next");
			Assert.Contains("mainimage/ev_s0000_02", Game.Log.ToString());
			Assert.DoesNotContain("mainimage/ev_s0000_01", Game.Log.ToString());
			Assert.Equal("プロローグ", GameObject.Find("ExtraCanvas/H/panel/Title").GetComponent<CoreSystem.Expander.ValueControl>().text);

			// Next on the only seen image closes the panel. The following WaitFor and reopen show
			// that the list takes input again and the viewer can be opened a second time.
			Click("ViewCanvas/panel/Next");
			Assert.True(Engine.RunUntil(() => !Active("ViewCanvas/panel"), 100));
			WaitFor(Item + "0/View");
			Click(Item + "0/View");
			Assert.True(Engine.RunUntil(() => Active("ViewCanvas/panel"), 100));
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void ReplayRunsInRecollectionModeAndReturnsToSpecial()
		{
			Gallery();
			Click(Item + "0/Play");
			// Replay loads the AdvViews scene within 300 frames, on the scenario's own node, with
			// RecollectionMode set in the user data.
			Assert.True(Engine.RunUntil(() => SceneManagerName() == "AdvViews", 300));
			Assert.Equal("r_s0000", Node());
			Assert.True(GameDataSaveSet.Instance.advDataControlUser.RecollectionMode);

			// the scenario's end, as AdventureControl ends it
			Engine.RunUntil(() => CoreModalControl.Instance.IsStandby, 100);
			// Going to node "next" from the replayed scenario must bring back ExtraScene at node
			// Special with RecollectionMode cleared, which the next three asserts check.
			CoreModalControl.Instance.RestorModalGoNode("next");
			Assert.True(Engine.RunUntil(() => SceneManagerName() == "ExtraScene" && Active("ExtraCanvas/H/panel"), 300));
			Assert.Equal("Special", Node());
			Assert.False(GameDataSaveSet.Instance.advDataControlUser.RecollectionMode);
			Assert.Empty(Engine.Exceptions);
		}

		static string SceneManagerName() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }

		[Fact]
		public void NodeJumpShowsTheBlocksOfItsDataAndReachesTheNode()
		{
			ToolPanel();
			// Block1 carries the town label and leads to node Town in FrontScene, while Block2 is
			// expected hidden on this data.
			Assert.Equal("街", GameObject.Find("SettingCanvas/DammyJump/Block1/Text").GetComponent<UnityEngine.UI.Text>().text);
			Assert.False(Active("SettingCanvas/DammyJump/Block2"));
			Click("SettingCanvas/DammyJump/Block1");
			Assert.True(Engine.RunUntil(() => SceneManagerName() == "FrontScene", 300));
			Assert.Equal("Town", Node());
			Assert.Empty(Engine.Exceptions);
		}

		/// The mission select (node Mission), which no screen of the code leads to, from the tool panel: on a
		/// new save no scenario has ended yet, so no mission is open there.
		[Fact]
		public void TheToolPanelReachesTheMissionSelect()
		{
			ToolPanel();
			Click("SettingCanvas/DammyJump/Block5");
			Assert.True(Engine.RunUntil(() => SceneManagerName() == "MissionScene", 300));
			Assert.Equal("Mission", Node());
			// The 120 frames give the mission list time to build. block0 is there, but without its
			// Panel child.
			Engine.Run(120);
			Assert.True(Active("MissionCanvas/EventCanvas/eventlist/plate_list/List/block0"));
			Assert.False(Active("MissionCanvas/EventCanvas/eventlist/plate_list/List/block0/Panel"));
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void MissionClearSavesThenTheResultShowsWhatItsTagsGiveAndGoesOnToTown()
		{
			// These are the same log clears as in Gallery, so the result screen starts from no
			// seen scenes or images.
			SystemDataSet.Save.advDataControl.sceneLog.Clear();
			SystemDataSet.Save.advDataControl.imageLog.Clear();
			ToolPanel();
			Click("SettingCanvas/DammyJump/Block4");
			// Block4 runs a mission through to its clear. The test waits up to 600 frames for
			// "ExecCue.End" in the log, and the save to slot 109 must be logged by then.
			Assert.True(Engine.RunUntil(() => Game.Log.ToString().Contains("ExecCue.End"), 600));
			Assert.Contains("GameDatas.SaveUserDatasCall(109)", Game.Log.ToString());
			string log = Game.Log.ToString();
			// Last() takes the final finalPayment entry and throws if there is none. Its "a/b/..."
			// payment field is split at '/', and at least six parts are needed or pay[i] throws.
			// Each part is shown with "#,0" grouping in the current culture, e.g. "1200" becomes
			// "1,200".
			string[] pay = Regex.Matches(log, @"finalPayment\|.*\|payment=([\d/]+)\]").Last().Groups[1].Value.Split('/');
			for (int i = 0; i < 6; i++)
			{
				Assert.Equal(int.Parse(pay[i]).ToString("#,0"), GameObject.Find("FinalResultCanvas/Window/Payment/payment" + i).GetComponent<TMP_Text>().text);
			}
			int battles = Regex.Matches(log, @"finalBattle\.タグ処理").Count;
			// Distinct ids count once, e.g. logged ids it0000, it0000 and it0004 expect two
			// children in TreasureList. Every finalBattle entry counts as one VsList child.
			int items = Regex.Matches(log, @"finalTreasure\|id=(\w+)").Select(m => m.Groups[1].Value).Distinct().Count();
			Assert.Equal(battles, GameObject.Find("FinalResultCanvas/Window/VsList").transform.childCount);
			Assert.Equal(items, GameObject.Find("FinalResultCanvas/Window/TreasureList").transform.childCount);

			// Closing the result screen leads on to FrontScene at node Town.
			WaitFor("FinalResultCanvas/Window/close");
			Click("FinalResultCanvas/Window/close");
			Assert.True(Engine.RunUntil(() => SceneManagerName() == "FrontScene", 300));
			Assert.Equal("Town", Node());
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void DebugEntriesActOnTheUsersDataAndTheSwitches()
		{
			Game.Boot();
			DebugSwitchFunction debug = DebugSwitchFunction.Instance;
			// Entries are looked up by their Name. EventCall on AddResource adds 10000 to
			// resource[0].
			DebugSwitchFunction.Methodtlists add = debug.GetMethodtlist().Find(m => m.Name == "AddResource");
			int before = UserDataSet.Save.gameData.resource[0];
			debug.EventCall(add);
			Assert.Equal(before + 10000, UserDataSet.Save.gameData.resource[0]);

			DebugSwitchFunction.Methodtlists win = debug.GetMethodtlist().Find(m => m.Name == "OnDebugWinnerSkip");
			// GameDatas.debugSwitch is static, so the toggle outlives Game.Boot. UpdateEventCall
			// refreshes the title with the new value, printed as bool's "True" or "False".
			bool was = GameDatas.debugSwitch[2];
			debug.EventCall(win);
			debug.UpdateEventCall(win);
			Assert.Equal(!was, GameDatas.debugSwitch[2]);
			Assert.Equal("勝利スキップ=" + !was, win.Title);
			// A second call toggles switch 2 back to its earlier value, so later tests start from
			// the same setting.
			debug.EventCall(win);
		}

		[Fact]
		public void StartFromTheTownFillsTheSaveWithTheDummyData()
		{
			GameRulesTests.NewGame();	// the developer's save that the dummy data loads: a new game in slot 98
			// Slot 98 holds the saved new game that the dummy data loads.
			GameDatas.Instance.SaveUserDatasCall(98, "");
			// The test asserts that starting from the town sets isStart back to true.
			RootManager.isStart = false;
			StartAt("FrontScene");
			Assert.True(Engine.RunUntil(() => Player.Find("FrontCanvas").GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled, 300));	// the town takes input
			// The slot-98 file is removed once the town takes input, so no later test loads it.
			File.Delete(BinaryLoad.GetSaveUserPath(98));

			Assert.False(GameStarter.dummydataFirst);	// the save's node stands: the town goes on by nodes
			Assert.Equal(0, UserDataSet.Save.partys.player.leader);	// the saved game's party
			Assert.True(RootManager.isStart);
			// A new game sets 500 gold (see GameRulesTests), so 400 here, together with the two
			// magic-stone counts, comes from the dummy data applied on top of the loaded save.
			Assert.Equal(400, UserDataSet.Save.gameData.resource[0]);
			Assert.Equal(123, UserDataSet.Save.mstoneData.GetMStoneData("ms0028").number[0]);
			Assert.Equal(10, UserDataSet.Save.mstoneData.GetMStoneData("ms0000").number[0]);
			Assert.Equal("FrontScene", SceneManagerName());
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void FunctionTestSceneRunsThePartyStatusAndMissionFunctionsOnTheSave()
		{
			StartAt("FunctionTestScene");
			// IsShow turning true within 100 frames marks the scene's functions as run.
			Assert.True(Engine.RunUntil(() => Player.Find("FunctionTestCanvas").GetComponent<FunctionTestSceneControl>().IsShow, 100));
			// Assert.Same checks identity: the party's first division is the very object held in
			// divisions.player[0], not a copy.
			Assert.Same(UserDataSet.Save.divisions.player[0], UserDataSet.Save.partys.player.division[0]);
			Assert.Empty(Engine.Exceptions);
		}

		[Fact]
		public void OptionPrototypeOpensTheOptionScreenOnTheAskedPage()
		{
			StartAt("CreateOptionScene");
			// Test2 opens the option screen on its Battle page and Test1 on its System page.
			// Waiting for Test1 after Cancel ensures the prototype canvas takes input again before
			// the next click.
			WaitFor("CreateOptionCanvas/Test2");
			Click("CreateOptionCanvas/Test2");
			WaitFor("CoreSystem/Option/Panel/Cancel");
			Assert.True(Active("CoreSystem/Option/Panel/Battle"));
			Assert.False(Active("CoreSystem/Option/Panel/System"));
			Click("CoreSystem/Option/Panel/Cancel");
			WaitFor("CreateOptionCanvas/Test1");
			Click("CreateOptionCanvas/Test1");
			WaitFor("CoreSystem/Option/Panel/Cancel");
			Assert.True(Active("CoreSystem/Option/Panel/System"));
			Assert.Empty(Engine.Exceptions);
		}

		//---------------------------------------------------------------------------
		// DORREZO's tags: what a code writes (Encode) its decoder reads back (Decode of the blank-split tag)

		static string[] Tag(string tag) { return tag.Split(' '); }

		/// <summary>
		/// time is written but not compared. Unset flags such as remake decode as false.
		/// </summary>
		[Fact]
		public void RegistUnitSpriteAndPlateTagsDecode()
		{
			var regist = new RegistCode { arena = "a1", time = 3, scenery = "sc", music = "bgm", voice = "v", sound = "se" };
			regist.surprise.AddRange(new[] { 1, 2 });
			regist.ground["sand"] = -2;
			var r = new RegistCode();
			r.Decode(Tag(regist.Encode()));
			Assert.Equal(new[] { "a1", "sc", "bgm", "v", "se" }, new[] { r.arena, r.scenery, r.music, r.voice, r.sound });
			Assert.Equal(new[] { 1, 2 }, r.surprise);
			Assert.Equal(-2, r.ground["sand"]);

			var sprite = new UnitSpriteCode { name = "n", dominion = 1, num = 2, index = 3, legion = 4, image = "07", job = 5, leader = true };
			sprite.hp.AddRange(new[] { 10, 20 });
			sprite.status.AddRange(new[] { 1, 1 });
			sprite.divine.Add(0);
			var u = new UnitSpriteCode();
			u.Decode(Tag(sprite.Encode()));
			Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { u.dominion, u.num, u.index, u.legion, u.job });
			// The decoder expands a two-character image number into resource paths, e.g. "07"
			// becomes "unitresource@bfs07:bf07" for the image and "unitresource@bfs07:ic07" for
			// the icon.
			Assert.Equal("unitresource@bfs07:bf07", u.image);
			Assert.Equal("unitresource@bfs07:ic07", u.icon);
			Assert.Equal(new[] { 10, 20 }, u.hp);
			Assert.True(u.leader);
			Assert.False(u.remake);

			var plate = new DiviPlateCode { dominion = 1, legion = 2, name = "p", tactical = "t", level = 9 };
			var d = new DiviPlateCode();
			d.Decode(Tag(plate.Encode()));
			Assert.Equal(new object[] { 1, 2, "p", "t", 9 }, new object[] { d.dominion, d.legion, d.name, d.tactical, d.level });
		}

		[Fact]
		public void VersusPanelAndEncountTagsDecode()
		{
			var vs = new VersusPanelCode { side = 1, cutin = true };
			var unit = new VersusPanelCode.VsUnitInfo();
			unit.Set(3, "u1", new System.Collections.Generic.List<int> { 5, 9 }, new System.Collections.Generic.List<int> { 1, 2, 3 });
			vs.units.Add(unit);
			var v = new VersusPanelCode();
			v.Decode(Tag(vs.Encode()));
			Assert.Equal(1, v.side);
			Assert.True(v.cutin);
			Assert.False(v.delete);
			// VsUnitInfo is compared through Join, so every field the unit joins must survive the
			// round trip. delete, never set, decodes as false.
			Assert.Equal(unit.Join(), Assert.Single(v.units).Join());

			var enc = new EncountScript { num = 2 };
			enc.script.AddRange(new[] { "a", "b" });
			var e = new EncountScript();
			e.Decode(Tag(enc.Encode()));
			Assert.Equal(2, e.num);
			Assert.Equal(new[] { "a", "b" }, e.script);
		}

		[Fact]
		public void FieldTagDecodesBarrierApartFromItsDamage()
		{
			// barrier and barrierDamage are filled with different numbers so that a decoder mixing
			// the two lists fails. 0.5f is exact in float, so comparing ratio exactly is sound.
			var field = new FieldDatacode { week = 2, time = 3, ratio = 0.5f };
			field.round.AddRange(new[] { 1, 8 });
			field.barrier.AddRange(new[] { 100, 90 });
			field.wall.AddRange(new[] { 50, 40 });
			field.barrierDamage.AddRange(new[] { 5, 6 });
			var div = new FieldDatacode.FieldDivisionData();
			div.Set(1, "icon/a", 7, 1, 0, 2);
			field.division.Add(div);
			field.panelLists[0].AddRange(new[] { "p1", "p2" });
			field.panelLists[1].Add("q1");
			var f = new FieldDatacode();
			f.Decode(Tag(field.Encode()));
			Assert.Equal(new[] { 100, 90 }, f.barrier);
			Assert.Equal(new[] { 5, 6 }, f.barrierDamage);
			Assert.Equal(new[] { 50, 40 }, f.wall);
			Assert.Equal(0.5f, f.ratio);
			Assert.Equal("icon/a", Assert.Single(f.division).icon);
			Assert.Equal(new[] { "p1", "p2" }, f.panelLists[0]);
			Assert.Equal(new[] { "q1" }, f.panelLists[1]);
		}

		[Fact]
		public void ActionAndUnitUpdateTagsDecode()
		{
			var action = new ActionCode { type = 1, num = 2, locate = 3, division = 1, image = "05", value = "x", attack = "2", particle = "p", sound = "s", life = "yes", delay = 4, cutin = true };
			action.target.AddRange(new[] { 7, 8 });
			action.panels.Add(ActionCode.SkillPanels.Category.att, "A1");
			action.panels.Add(ActionCode.SkillPanels.Category.def, "D1");
			var a = new ActionCode();
			a.Decode(Tag(action.Encode()));
			Assert.Equal(new[] { 1, 2, 3, 1, 4 }, new[] { a.type, a.num, a.locate, a.division, a.delay });
			Assert.Equal(new[] { 7, 8 }, a.target);
			// Panels are grouped by category on decode: the att and def entries come back in their
			// own lists. range, never set, stays false.
			Assert.Equal(new[] { "A1" }, a.panels.att);
			Assert.Equal(new[] { "D1" }, a.panels.def);
			Assert.True(a.cutin);
			Assert.False(a.range);

			var update = new UnitUpdateCode { num = 1, locate = 2, division = 0, cutin = true };
			update.hp.AddRange(new[] { 3, 4 });
			update.status.AddRange(new[] { 5 });
			var up = new UnitUpdateCode();
			up.Decode(Tag(update.Encode()));
			Assert.Equal(new[] { 1, 2, 0 }, new[] { up.num, up.locate, up.division });
			Assert.Equal(new[] { 3, 4 }, up.hp);
			Assert.True(up.cutin);
		}

		[Fact]
		public void GeographicAndDivisionUpdateTagsDecode()
		{
			var geo = new GeographicCode();
			geo.name.AddRange(new[] { "forest", "river" });
			geo.value.AddRange(new[] { 2, -1 });
			var g = new GeographicCode();
			g.Decode(Tag(geo.Encode()));
			Assert.Equal(geo.name, g.name);
			Assert.Equal(geo.value, g.value);

			var divi = new DiviUpdateCode { division = 1, att = 30, cutin = true };
			divi.locate.AddRange(new[] { 0, 2 });
			divi.hp[1] = new DiviUpdateCode.HP { loc = 2, now = 40, max = 80 };
			divi.def.Add(12);
			divi.life[0] = "yes";
			var d = new DiviUpdateCode();
			d.Decode(Tag(divi.Encode()));
			Assert.Equal(new[] { 0, 2 }, d.locate);
			// hp[1] holds now 40 of max 80, so GetHpPer gives 40 / 80 = 0.5.
			Assert.Equal(0.5f, d.hp[1].GetHpPer);
			Assert.Equal(30, d.att);
			Assert.Equal(new[] { 12 }, d.def);
			Assert.Equal("yes", d.life[0]);
			Assert.True(d.cutin);
		}

		[Fact]
		public void ScriptAndResultTagsDecode()
		{
			var script = new ScriptCode { side = 1, name = "n", image = "03", voice = "v", lines = "hello", end = true };
			var sc = new ScriptCode();
			sc.Decode(Tag(script.Encode()));
			// image "03" decodes to "unitresource@bfs03:bf03", the same expansion as the unit
			// sprite tag.
			Assert.Equal(new object[] { 1, "n", "unitresource@bfs03:bf03", "v", "hello", true }, new object[] { sc.side, sc.name, sc.image, sc.voice, sc.lines, sc.end });

			var result = new ResultCode { side = 1, image = 2, text = "t", result = 1, damage = 3, exp = 4, gold = 5, score = 6, trehun = 7, unit = "09", unique = "u", title = "ti", comment = "c" };
			result.HP[0] = 10;
			result.maxHP[0] = 20;
			result.reward.AddRange(new[] { 100, 200 });
			result.equips.Add("w4001");
			var rc = new ResultCode();
			rc.Decode(Tag(result.Encode()));
			Assert.Equal(new[] { 1, 2, 1, 3, 4, 5, 6, 7 }, new[] { rc.side, rc.image, rc.result, rc.damage, rc.exp, rc.gold, rc.score, rc.trehun });
			// Only the last six decoded values are compared, so the decoded HP and maxHP may be
			// longer, with the six written values at their end.
			Assert.Equal(result.HP, rc.HP.TakeLast(6));
			Assert.Equal(result.maxHP, rc.maxHP.TakeLast(6));
			Assert.Equal(new[] { 100, 200 }, rc.reward);
			Assert.Equal(new[] { "w4001" }, rc.equips);
			Assert.Equal(new[] { "unitresource@bfs09:bf09", "u", "ti", "c" }, new[] { rc.unit, rc.unique, rc.title, rc.comment });
		}

		[Fact]
		public void MissionClearTagDecodes()
		{
			var clear = new BattleSystem_DORREZO.MissionClearCode { name = "m", scenery = "s", difficulty = "d", berserk = 1, turn = 2, clash = 3, occupation = 4, maxBase = 5, wins = 6, Lose = 7, score = 8, rate = "A", evaluation = "S", items = "it0000" };
			clear.rewards[2] = 99;
			var c = new BattleSystem_DORREZO.MissionClearCode();
			c.Decode(Tag(clear.Encode()));
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, new[] { c.berserk, c.turn, c.clash, c.occupation, c.maxBase, c.wins, c.Lose, c.score });
			Assert.Equal(new[] { "m", "s", "d", "A", "S", "it0000" }, new[] { c.name, c.scenery, c.difficulty, c.rate, c.evaluation, c.items });
			// Only reward slot 2 is set, so its position in the rewards must survive the round
			// trip.
			Assert.Equal(99, c.rewards[2]);
		}

		[Fact]
		public void CutinAndTacticsIconTagsDecode()
		{
			var assist = new AssistCutinCode { side = 1 };
			assist.id.Add("S1");
			assist.unit.Add(4);
			assist.image.Add("04");
			assist.voice.Add("v");
			assist.text.Add("t");
			var a = new AssistCutinCode();
			a.Decode(Tag(assist.Encode()));
			Assert.Equal(1, a.side);
			Assert.Equal(new[] { 4 }, a.unit);
			Assert.Equal(new[] { "t" }, a.text);

			var cutin = new CutinCode { mode = 1, divi = 2, id = "S2", unit = 3, type = 4, image = "im", voice = "vo", name = "na", text = "te" };
			var c = new CutinCode();
			c.Decode(Tag(cutin.Encode()));
			// The first blank-split token of the CutinCode encoding is expected to be "assist"
			// even with mode 1. mode itself is not compared.
			Assert.Equal("assist", Tag(cutin.Encode())[0]);
			Assert.Equal(new object[] { 2, "S2", 3, 4, "im", "vo", "na", "te" }, new object[] { c.divi, c.id, c.unit, c.type, c.image, c.voice, c.name, c.text });

			var icons = new TacticsEffectIconCode { cutin = true };
			var icon = new TacticsEffectIconCode.TacticsEffetInstance();
			icon.Set(1, "ic", "tx");
			icons.eff.Add(icon);
			var t = new TacticsEffectIconCode();
			t.Decode(Tag(icons.Encode()));
			// Effect entries are compared through Join, as with the versus units.
			Assert.Equal(icon.Join(), Assert.Single(t.eff).Join());
			Assert.True(t.cutin);
		}
	}
}
