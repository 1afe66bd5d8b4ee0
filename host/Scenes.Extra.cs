// The extra part's scenes: the gallery (ExtraScene), the mission result (MissionResultScene), the debug tools
// (the title's node-jump panel, the function test scene, the option screen's prototype), and the boot's dummy data for a start from another scene.
using BattleSystem_DORREZO;
using CoreSystem.Expander;
using ExtraScene;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		static partial void RegisterExtra()
		{
			Add("ExtraScene", Extra);
			Add("MissionResultScene", MissionResult);
			Add("FunctionTestScene", () => Canvas<FunctionTestSceneControl>("FunctionTestCanvas"));
			Add("CreateOptionScene", CreateOption);
			Beside("TitleScene", DammyJump);
			Beside(Boot, () => DummyData(ScriptableObject.CreateInstance<mapdummydata>()));
		}

		/// The dummy data that the boot's GameStarter runs for a start from another scene (null: the scene's
		/// control builds its own data).
		static void DummyData(CoreSystem.DummyDataSetBase data)
		{
			Hold(GameObject.Find("GameStarter").GetComponent<CoreSystem.GameStarter>(), "_dummydata", data);
		}

		/// More that a scene registered before held, built after its own.
		static void Beside(string scene, System.Action more)
		{
			System.Action build = Engine.Scenes[scene];
			Engine.Scenes[scene] = () => { build(); more(); };
		}


		/// The gallery: ExtraControl with its mode buttons (ExtraMode order), the scene list of ExtraHHandler
		/// (its mode's panel), each item's replay (OnPlayShow) and CG (OnViewShow) buttons, the pages, and the
		/// image viewer ("ViewCanvas") that OnViewShow opens.
		static void Extra()
		{
			ExtraControl c = Canvas<ExtraControl>("ExtraCanvas");
			ExtraButtonHandler mode = Child<ExtraButtonHandler>(c.transform, "Mode");
			Hold(c, "_ExtraButton", mode);
			Click(mode, "mode{0}", 5, mode.OnMode);
			var modes = new ButtonExpander[5];
			var shows = new ExtraButtonHandler.HandlerEvent[5];
			for (int i = 0; i < 5; i++)
			{
				modes[i] = mode.transform.Find("mode" + i).GetComponent<ButtonExpander>();
				shows[i] = new ExtraButtonHandler.HandlerEvent();
			}
			Hold(mode, "_buttons", modes);
			Hold(mode, "_OnShowHide", shows);

			ExtraHHandler h = Child<ExtraHHandler>(c.transform, "H");
			ExtraEventHandler list = h.gameObject.AddComponent<ExtraEventHandler>();
			shows[(int)ExtraMode.H].AddListener(h.OnShowHide);
			Click(list, "panel/Pages/Button{0}", 12, list.SetPages);
			for (int i = 0; i < 36; i++)
			{
				ExtraCgButtonHandler item = Child<ExtraCgButtonHandler>(h.transform, "panel/Select/item" + i);
				item.gameObject.AddComponent<ExpanderData>();
				Click(item, "Play", 1, c.OnPlayShow);
				Hold(item, "_button", item.transform.Find("Play").GetComponent<ButtonExpander>());
				Click(item, "View", 1, list.OnInfomationShow);
				item.transform.Find("View").GetComponent<ButtonExpander>().AddClick(c.OnViewShow);
			}

			ImageViewerControl v = Canvas<ImageViewerControl>("ViewCanvas");
			Click(v, "panel/Next", 1, v.OnNext);
			Click(v, "panel/Close", 1, v.OnHide);
			Hold(v, "_panel", v.transform.Find("panel").gameObject);
			Hold(v, "_image", Child<Image>(v.transform, "panel/Image"));
		}

		/// The title's tool panel: DammyJumpHandler beside GameSettingControl, shown by its button; its blocks
		/// (buttons named after the DammyJumpData keys) get their jumps when the panel opens.
		static void DammyJump()
		{
			Transform canvas = GameObject.Find("SettingCanvas").transform;
			DammyJumpHandler d = Child<DammyJumpHandler>(canvas, "DammyJump");
			for (int i = 0; i < 100; i++)
			{
				Child<Text>(d.transform, "Block" + i + "/Text");
				Child<Button>(d.transform, "Block" + i);
			}
			d.gameObject.SetActive(false);
			Click(canvas.GetComponent<GameSettingControl>(), "DammyJumpButton", d.OnShowPanel);
		}

		/// The option screen's prototype: its two buttons open the option screen (OptionControl), the second
		/// on its battle page.
		static void CreateOption()
		{
			CreateOptionControl c = Canvas<CreateOptionControl>("CreateOptionCanvas");
			Click(c, "Test1", 1, c.Test1);
			Click(c, "Test2", 1, c.Test2);
		}

		/// The mission result: FinalResultControl with its view, the close button that goes on in the walk,
		/// the payment texts, and the prefabs it instantiates (a VS panel with its divisions, a treasure line).
		static void MissionResult()
		{
			FinalResultControl c = Canvas<FinalResultControl>("FinalResultCanvas");
			FinalResultView view = Child<FinalResultView>(c.transform, "View");
			Hold(c, "view", view);
			Hold(view, "ctrl", c);
			Hold(c, "test", true);
			Click(c, "Window/close", c.Close);
			c.close = c.transform.Find("Window/close").gameObject;
			c.Window = c.close.transform.parent.gameObject;
			c.payment = new System.Collections.Generic.List<TextMeshProUGUI>();
			for (int i = 0; i < 6; i++) c.payment.Add(Child<TextMeshProUGUI>(c.Window.transform, "Payment/payment" + i));
			c.clash = Child<TextMeshProUGUI>(c.Window.transform, "Payment/clash");
			c.vsDataParent = Child<Transform>(c.Window.transform, "VsList").gameObject;
			c.treasureDataParent = Child<Transform>(c.Window.transform, "TreasureList").gameObject;

			var vs = (GameObject)Assets.Blank(typeof(GameObject), "VsData");
			VsDivisionDataControl vd = vs.AddComponent<VsDivisionDataControl>();
			vd.battleField = Child<TextMeshProUGUI>(vs.transform, "Field");
			vd.battleCount = Child<TextMeshProUGUI>(vs.transform, "Count");
			vd.winlose = Child<TextMeshProUGUI>(vs.transform, "WinLose");
			vd.image = Child<Image>(vs.transform, "Result");
			vd.panel = Child<Transform>(vs.transform, "Panel").gameObject;
			vd.side = Child<Transform>(vs.transform, "Side").gameObject;
			vd.resultImage = new System.Collections.Generic.List<Sprite> { new Sprite(), new Sprite(), new Sprite() };
			var division = (GameObject)Assets.Blank(typeof(GameObject), "VsDivision");
			VsDivisionPrefabControl dp = division.AddComponent<VsDivisionPrefabControl>();
			dp.playerObject = Child<Transform>(division.transform, "Player").gameObject;
			dp.enemyObject = Child<Transform>(division.transform, "Enemy").gameObject;
			dp.players = new System.Collections.Generic.List<Image>();
			dp.enemys = new System.Collections.Generic.List<Image>();
			for (int i = 0; i < 6; i++)
			{
				dp.players.Add(Child<Image>(dp.playerObject.transform, "icon" + i));
				dp.enemys.Add(Child<Image>(dp.enemyObject.transform, "icon" + i));
			}
			dp.playerHpImage = Child<Image>(dp.playerObject.transform, "Hp");
			dp.playerHpText = Child<TextMeshProUGUI>(dp.playerObject.transform, "HpText");
			dp.playerName = Child<TextMeshProUGUI>(dp.playerObject.transform, "Name");
			dp.playerDamage = Child<TextMeshProUGUI>(dp.playerObject.transform, "Damage");
			dp.enemyHpImage = Child<Image>(dp.enemyObject.transform, "Hp");
			dp.enemyHpText = Child<TextMeshProUGUI>(dp.enemyObject.transform, "HpText");
			dp.enemyName = Child<TextMeshProUGUI>(dp.enemyObject.transform, "Name");
			dp.enemyDamage = Child<TextMeshProUGUI>(dp.enemyObject.transform, "Damage");
			dp.materials = new System.Collections.Generic.List<Material> { new Material(), new Material() };
			vd.vsDivisionPlafab = division;
			c.vsDataPrefab = vs;

			var treasure = (GameObject)Assets.Blank(typeof(GameObject), "TreasureData");
			VsTreasureDataControl td = treasure.AddComponent<VsTreasureDataControl>();
			td.icon = Child<Image>(treasure.transform, "Icon");
			td.text = Child<TextMeshProUGUI>(treasure.transform, "Name");
			td.count = Child<TextMeshProUGUI>(treasure.transform, "Count");
			td.rank = Child<TextMeshProUGUI>(treasure.transform, "Rank");
			c.treasureDataPrefab = treasure;
		}
	}
}
