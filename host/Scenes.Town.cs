// The town and its boards: FrontScene (FrontControl, the bottom menus and the map view's side buttons),
// OrderScene (the order board: OrderControl, its list blocks and the quest's info), MissionScene (the story
// and event missions with the heroine list) and InfomationScene (the records: clears and rankings).
// SurviveScene, RestScene and DataScene are loaded by name but the code holds no content for them.
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using FrontScene;
using MissionScene;
using OrderScene;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace Host
{
	public static partial class Scenes
	{
		static partial void RegisterTown()
		{
			Add("FrontScene", Front);
			Add("OrderScene", Order);
			Add("MissionScene", Mission);
			Add("InfomationScene", Infomation);
			foreach (string name in new[] { "SurviveScene", "RestScene", "DataScene" }) Add(name, () => { });
		}

		/// FrontScene: FrontControl with its own buttons, the bottom menu (SceneBottomCanvas), the system menu
		/// (SceneBottom2), the second bottom menu (SceneBottomMenu2) and the map view's side (MapViewSide).
		static void Front()
		{
			FrontTextures();
			FrontControl c = Canvas<FrontControl>("FrontCanvas");
			FrontImageObject images = TownImages();
			Hold(c, "_frontImageObject", images);
			Hold(c, "_OrderInfoFrontHandler", OrderInfo<OrderInfoFrontHandler>(c.transform, "orderInfo"));
			Hold(c, "_dungeonbutton", Button(c, "dungeon", c.ToDungeon));
			Buttons(c, "", c.OnDone, c.OnUserRestor, c.ToInvent, c.ToHome, c.ToOrder, c.ToShop, c.ToSurvive, c.ToAtelier, c.ToRest);

			SceneBottomMenuHandler bottom = Child<SceneBottomMenuHandler>(c.transform, "SceneBottomCanvas");
			Menu(bottom, images, bottom.ToMap, bottom.ToHome, bottom.ToOrder, bottom.ToShop, bottom.ToSurvive, bottom.ToAtelier, bottom.ToRest);
			Buttons(bottom, "", bottom.ToDungeon, bottom.ToInvent);

			Hold(c, "_SceneBottomSystemMenuHandler", SystemMenu(c.transform, "SceneBottom2"));

			SceneBottomMenu2Handler menu2 = Child<SceneBottomMenu2Handler>(c.transform, "SceneBottomMenu2");
			Menu(menu2, images, menu2.ToMap, menu2.ToHome, menu2.ToOrder, menu2.ToShop, menu2.ToSurvive, menu2.ToAtelier, menu2.ToRest);
			Click(menu2, "menu/itemuse", 1, menu2.ToItemUse);
			Click(menu2, "menu/unit", 1, menu2.ToUnit);
			Click(menu2, "menu/stone", 1, menu2.ToStone);
			Click(menu2, "menu/data", 1, menu2.ToData);
			HelpButton(menu2, "panel/info/helpbutton", "town", menu2.OnHelpManuScene);
			CoreSaveLoad(menu2);
			SystemEntries(menu2, "system/", menu2.OnSaveShow, menu2.OnLoadShow, menu2.OnQuickSave, menu2.OnQuickLoad, menu2.OnOptionShow);
			Buttons(menu2, "system/", menu2.OnUserStor, menu2.OnUserRestor);
			Buttons(menu2, "", menu2.ToInvent);

			SceneMapViewSideHandler side = Child<SceneMapViewSideHandler>(c.transform, "MapViewSide");
			Buttons(side, "", side.OnNext, side.OnPrev, side.OnCenter);
		}

		/// A bottom menu's background pictures and its entries (map, home, order at their paths; shop, survive,
		/// atelier and rest, whose fields name no path, beside them).
		static void Menu(Component h, FrontImageObject images, params UnityAction<ButtonEventData>[] to)
		{
			Hold(h, "_frontImageObject", images);
			string[] entries = { "map", "home", "order", "shop", "survive", "atelier", "rest" };
			for (int i = 0; i < entries.Length; i++)
			{
				ButtonExpander b = Button(h, "menu/" + entries[i], to[i]);
				if (i > 2) Hold(h, "_" + entries[i], b);
			}
		}

		/// The system entries at their paths in a folder: save, load, quick save, quick load (and option).
		static void SystemEntries(Component h, string folder, params UnityAction<ButtonEventData>[] calls)
		{
			string[] paths = { "Save", "Load", "Qsave", "Qload", "Config" };
			for (int i = 0; i < calls.Length; i++) Click(h, folder + paths[i], 1, calls[i]);
		}

		/// A menu's save/load screen: the "CoreSystem" one, which the menu finds on its Awake.
		static void CoreSaveLoad(Component menu)
		{
			Hold(menu, "_saveLoadMode", GameObject.Find("CoreSystem/SaveLoad").GetComponent<SaveLoadMode>());
		}

		/// Buttons under a folder of a control, each under its handler's own name.
		static void Buttons(Component c, string folder, params UnityAction<ButtonEventData>[] calls)
		{
			foreach (UnityAction<ButtonEventData> call in calls) Click(c, folder + call.Method.Name, 1, call);
		}

		/// The system menu (save, load, quick save and load, option, help, the user's store and restore).
		static SceneBottomSystemMenuHandler SystemMenu(Transform parent, string path)
		{
			SceneBottomSystemMenuHandler s = Child<SceneBottomSystemMenuHandler>(parent, path);
			CoreSaveLoad(s);
			SystemEntries(s, "system/", s.OnSaveShow, s.OnLoadShow, s.OnQuickSave, s.OnQuickLoad, s.OnOptionShow);
			HelpButton(s, "system/OnHelpManuScene", "town", s.OnHelpManuScene);
			Buttons(s, "system/", s.OnUserStor, s.OnUserRestor);
			Buttons(s, "", s.ToFront, s.ToInvent);
			// the status bar's gold: a number shown up to the game's limit
			ValueBarControl gold = Child<ValueBarControl>(s.transform, "_gameData/_gold");
			Hold(gold, "m_max1", (double)DataSetDef.MAX_GAMEDATA_RESOURCE);
			GameDataStatusHandler status = Child<GameDataStatusHandler>(s.transform, "_gameData");
			Hold(status, "_gold", gold);
			Hold(s, "_gameData", status);
			return s;
		}

		/// OrderScene: OrderControl; its list (MainCanvas/orderList) of blocks, each selecting its quest into
		/// the info (MainCanvas/orderInfo), whose stack events recheck the order button; the berserk buttons.
		static void Order()
		{
			FrontTextures();
			OrderControl c = Canvas<OrderControl>("OrderCanvas");
			Hold(c, "_SceneBottomSystemMenuHandler", SystemMenu(c.transform, "MainCanvas/SceneBottom2"));
			OrderInfoHandler info = OrderInfo<OrderInfoHandler>(c.transform, "MainCanvas/orderInfo");
			Hold(info, "_stackEvent", StackEvent(c.OnDoneCheck));
			Hold(info, "_releaseEvent", StackEvent(c.OnDoneCheck));
			Click(c, "MainCanvas/orderInfo/panel/Apley", 1, c.OnDone);
			Click(c, "MainCanvas/orderInfo/panel/Cancel", 1, c.OnUserRestor);
			Buttons(c, "MainCanvas/berserk/", c.OnBerserkUp, c.OnBerserkDown);

			OrderListHandler list = Child<OrderListHandler>(c.transform, "MainCanvas/orderList");
			list.dataInfo = info;
			Blocks<OrderListBlockHandler>(list, i => (b, be) =>
			{
				Receiver<OrderInfoReceiver>(b, info);
				be.AddClick(b.OnSelect);
				var dc = new ExpanderButtonEvent();
				dc.AddListener(b.OnDoubleClick);
				Hold(be, "m_OnDoubleClick", dc);
			});
			Tabs(list, "Tab", 2, list.OnTab);
			Click(list, "PageUp", list.OnPageUp);
			Click(list, "PageDown", list.OnPageDown);
		}

		/// MissionScene: MissionControl; the event list (EventCanvas/eventlist/plate_list) of blocks, each
		/// setting its mission (its place in the list) into the info (EventCanvas/infomission); the start
		/// button, the heroine list's switch (LoveCanvas) and the strategy menu (BottomCanvas).
		static void Mission()
		{
			MissionControl c = Canvas<MissionControl>("MissionCanvas");
			MissionInfoHandler info = Child<MissionInfoHandler>(c.transform, "EventCanvas/infomission");
			Hold(info, "_cates", new Sprite[4]);
			MissionListHandler list = Child<MissionListHandler>(c.transform, "EventCanvas/eventlist/plate_list");
			list.dataInfo = info;
			Blocks<MissionListBlockHandler>(list, i => (b, be) =>
			{
				b.gameObject.AddComponent<SimpleListBaseExpanderReciever>().listIndex = i;
				be.AddClick(c.OnSelectSet);
			});
			Click(c, "EventCanvas/info/platetop/Button", 1, c.OnDone);
			Click(c, "EventCanvas/OnSelectView", 1, c.OnSelectView);
			Click(c, "LoveCanvas/lovers/bottom/Button{0}", 2, c.OnLoverSwicth);
			SlgMenu(Child<BottomMenuHandler>(c.transform, "BottomCanvas"));
		}

		/// InfomationScene: InfomationControl, its ranking blocks, the list of cleared missions and the menu.
		static void Infomation()
		{
			InfomationControl c = Canvas<InfomationControl>("Infomation");
			JobImageObject jobs = ScriptableObject.CreateInstance<JobImageObject>();
			jobs.sprites = new Sprite[4];
			for (int i = 0; i < 10; i++)
			{
				Hold(Child<InfomationRankingHandler>(c.transform, "InfomationCanvas/ranking/attack/block" + i), "_jobs", jobs);
				Hold(Child<InfomationRankingHandler>(c.transform, "InfomationCanvas/ranking/strike/block" + i), "_jobs", jobs);
			}
			SimpleListBaseExpander list = Child<SimpleListBaseExpander>(c.transform, "InfomationCanvas/missionclear/List");
			for (int i = 0; i < 5; i++) Child<InfomationClearHandler>(list.transform, "block" + i);
			Hold(SlgMenu(Child<BottomMenuHandler>(c.transform, "BottomCanvas")), "_menuMode", BottomMenuHandler.MenuMode.infomation);	// its own entry off, Command back to the map
		}

		/// The strategy map's bottom menu (BottomMenuHandler) with its buttons at their paths.
		static BottomMenuHandler SlgMenu(BottomMenuHandler m)
		{
			Click(m, "menu/Command", 1, m.ToCommand);
			Click(m, "menu/Opration", 1, m.ToOperation);
			Click(m, "menu/Division", 1, m.ToDivision);
			Click(m, "menu/Equipment", 1, m.ToEquipment);
			Click(m, "menu/Employment", 1, m.ToEmployment);
			Click(m, "menu/Infomation", 1, m.ToInfomation);
			Click(m, "menu/Win", 1, m.OnWin);
			Click(m, "menu/Turn", 1, m.OnTurn);
			HelpButton(m, "menu/Help", "map", m.OnHelpManuScene);
			Click(m, "menu/System", 1, m.OnOptionShow);
			SystemEntries(m, "menu/", m.OnSaveShow, m.OnLoadShow, m.OnQuickSave, m.OnQuickLoad);
			return m;
		}

		/// The list's blocks (List/block0..4), each with its category icons and its own ButtonExpander (its
		/// buttonIndex = its place), set up by setup(place); the list's ValueGameObjectListControl holds them.
		static void Blocks<T>(Component list, System.Func<int, System.Action<T, ButtonExpander>> setup) where T : Component
		{
			var blocks = new List<GameObject>();
			for (int i = 0; i < 5; i++)
			{
				T b = Child<T>(list.transform, "List/block" + i);
				Hold(b, "_cates", OrderImages());
				ButtonExpander be = b.gameObject.AddComponent<ButtonExpander>();
				be.ResetControlComponents();
				be.buttonIndex = i;
				setup(i)(b, be);
				blocks.Add(b.gameObject);
			}
			Hold(Child<ValueGameObjectListControl>(list.transform, "List"), "_block", blocks.ToArray());
		}

		//---------------------------------------------------------------------------

		/// The screen change's textures of "CoreSystem/FrontView" (SetTexture 0: to the town, 1: to a board).
		static void FrontTextures()
		{
			Hold(GameObject.Find("CoreSystem/FrontView").GetComponent<FrontView>(), "BlackTexture", new Texture2D[2]);
		}

		/// The town's pictures (backgrounds and characters): blank, as many as the town's options index.
		static FrontImageObject TownImages()
		{
			FrontImageObject o = ScriptableObject.CreateInstance<FrontImageObject>();
			o.background = new Sprite[4];
			o.chara = new Sprite[4];
			return o;
		}

		/// The category icons of the quests: blank, one for each category.
		static OrderImageObject OrderImages()
		{
			OrderImageObject o = ScriptableObject.CreateInstance<OrderImageObject>();
			o.sprites = new Sprite[4];
			return o;
		}

		/// A quest's info at a path, with its category icons and its panel's rewards (2) and specials (5).
		static T OrderInfo<T>(Transform parent, string path) where T : Component
		{
			T h = Child<T>(parent, path);
			Hold(h, "_cates", OrderImages());
			for (int i = 0; i < 5; i++)
			{
				if (i < 2) Child<ValueControl>(h.transform, "panel/info/panel/reward/reward" + i);
				Child<ValueControl>(h.transform, "panel/info/panel/special/special" + i);
			}
			return h;
		}

		/// A list block's receiver: a click on the block stacks its data into the info.
		static T Receiver<T>(Component block, InfoHandlerBase info) where T : InfoReceiverBase
		{
			T r = block.gameObject.AddComponent<T>();
			Hold(r, "_infoHandlerBase", info);
			Hold(r, "_enableTarget", Child<Transform>(block.transform, "panel").gameObject);
			Hold(r, "_check", Child<Transform>(block.transform, "Check").gameObject);
			Hold(r, "_ExpanderData", block.GetComponent<ExpanderData>() ?? block.gameObject.AddComponent<ExpanderData>());
			Unset(r, "_IExtraReceiver");
			return r;
		}

		static InfoHandlerBase.InfoHandlerBaseStackEvent StackEvent(UnityEngine.Events.UnityAction<object> call)
		{
			var ev = new InfoHandlerBase.InfoHandlerBaseStackEvent();
			ev.AddListener(call);
			return ev;
		}

		/// Tab buttons (ValueTabControl) at a path under a control, sending the tab's number to a handler.
		static void Tabs(Component control, string path, int count, UnityEngine.Events.UnityAction<int> call)
		{
			ValueTabControl tab = Child<ValueTabControl>(control.transform, path);
			for (int i = 0; i < count; i++) Child<ButtonExpander>(tab.transform, "tab" + i).ResetControlComponents();
			var ev = new ValueTabControl.OnTabEvent();
			ev.AddListener(call);
			Hold(tab, "_OnTab", ev);
		}

		/// A ButtonExpander at a path under a control, calling a handler; for a field that names no path.
		static ButtonExpander Button(Component control, string path, UnityEngine.Events.UnityAction<ButtonEventData> call)
		{
			Click(control, path, 1, call);
			return control.transform.Find(path).GetComponent<ButtonExpander>();
		}

		/// A reference that the scene left empty (null in Unity), emptied again after the loader's placeholders.
		static void Unset(Component c, string field)
		{
			UnityAction<Scene, LoadSceneMode> once = null;
			once = (s, m) =>
			{
				SceneManager.sceneLoaded -= once;
				Hold(c, field, null);
			};
			SceneManager.sceneLoaded += once;
		}

	}
}
