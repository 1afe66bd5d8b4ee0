// The map's scenes: the dungeon map MapScene2 (MapScene2Control and what it finds), the ground scene that a
// map header names, the structure asset whose prefabs stand on the map's points, and the strategy map's
// menu MapScene (BottomMenuHandler) with the scenes its entries load.
using CoreSystem;
using MapScene;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;

namespace Host
{
	public static partial class Scenes
	{
		/// The ground scene that the shipped map's header names (`scene[0]`).
		public const string DungeonGround = "DungeonGround01";
		/// The structure asset that the shipped map's header names: the prefabs that stand on the points,
		/// by MapData.structure: 0 floor, 1 box, 2 door, 3 goal emblem, 4 switch.
		public const string DungeonStructure = "DungeonStructure01";

		static partial void RegisterMap()
		{
			Add("MapScene2", Map2);
			Engine.Scenes[DungeonGround] = () => new GameObject("DungenGround").AddComponent<TargetMapGroundHandler>();
			Engine.Prefabs[DungeonStructure] = Structure;
			Add("MapScene", Slg);
		}

		/// The dungeon map: the control with its view, cue and drawers, the camera, the player's figure,
		/// the automap, the bottom menus, and the prefabs of a point and of an enemy.
		static void Map2()
		{
			MapScene2Control c = Canvas<MapScene2Control>("MapScene2");
			GameObject go = c.gameObject;
			MapScene2View view = go.AddComponent<MapScene2View>();
			MapMotionRPGCueControl cue = go.AddComponent<MapMotionRPGCueControl>();
			TargetDrawer targets = go.AddComponent<TargetDrawer>();
			EnemyDrawer enemys = go.AddComponent<EnemyDrawer>();
			go.AddComponent<LineDrawer>();
			MapMove2Handler move = Child<MapMove2Handler>(go.transform, "MapCanvas/move");

			var camera = new GameObject("MoveCamera").AddComponent<MapMove2CameraHandler>();
			Camera main = Child<Camera>(camera.transform, "Main Camera");
			main.gameObject.AddComponent<PhysicsRaycaster>();
			CameraTargetFixer fixer = camera.gameObject.AddComponent<CameraTargetFixer>();
			Hold(camera, "_cameraTrans", main.transform);
			Hold(fixer, "_move", camera);
			Hold(fixer, "_camera", main);
			CharAnimation player = Child<CharAnimation>(camera.transform, "Player");
			Child<SpriteRenderer>(player.transform, "Unit").gameObject.AddComponent<Animator>();
			Hold(player, "_moveObject", camera);
			Hold(player, "_unitObject", player.transform.Find("Unit").gameObject);
			var figures = ScriptableObject.CreateInstance<PlayerPrefabObject>();
			figures.datas = new RuntimeAnimatorController[UserDataSet.Save.divisions.player.Count];
			for (int i = 0; i < figures.datas.Length; i++) figures.datas[i] = new RuntimeAnimatorController();
			Hold(player, "_animators", figures);

			var prefabs = new GameObject("MapPrefabs");
			prefabs.SetActive(false);
			AutoMap automap = Child<AutoMap>(go.transform, "AutoMap");
			Hold(automap, "_cellPrefab", Child<UnityEngine.UI.Image>(prefabs.transform, "Cell").gameObject);
			Hold(automap, "_cellParent", Child<RectTransform>(automap.transform, "Cells"));
			Hold(automap, "_cursor", Child<RectTransform>(automap.transform, "Cursor"));

			Hold(c, "_mapView", view);
			Hold(c, "_Movecamera", camera);
			Hold(c, "_MapMoveHandler", move);
			Hold(move, "_camera", camera);
			Hold(c, "_PhysicsRaycaster", main.GetComponent<PhysicsRaycaster>());
			Hold(c, "_CameraTargetFixer", fixer);
			Hold(c, "_CharAnimation", player);
			Hold(c, "_AutoMap", automap);
			Hold(view, "_TargetDrawer", targets);
			Hold(view, "_LineDrawer", go.GetComponent<LineDrawer>());
			Hold(view, "_maincamera", main);
			Hold(view, "_movecamera", camera);
			Hold(cue, "_MapMoveHandler", move);
			Hold(cue, "_MapMoveCameraHandler", camera);
			Hold(cue, "_CharAnimation", player);
			MapSceneEffectsHandler effects = new GameObject("Effects").AddComponent<MapSceneEffectsHandler>();
			var parts = new GameObject[7];	// the effects that the view plays: 1 bomb, 2 poison, 3 heal, 6 trap
			for (int i = 0; i < parts.Length; i++) parts[i] = Child<Transform>(effects.transform, "effect" + i).gameObject;
			Hold(effects, "_effects", parts);
			Hold(cue, "_MapSceneEffectsHandler", effects);
			Hold(cue, "_FrontView", GameObject.Find("CoreSystem/FrontView").GetComponent<FrontView>());

			Hold(targets, "_GraphicRaycaster", go.GetComponent<UnityEngine.UI.GraphicRaycaster>());
			Hold(targets, "_prefab", Point(prefabs.transform, main));
			Hold(targets, "_list", new GameObject("Targets").transform);
			Hold(targets, "_mapSceneControl", c);
			Hold(targets, "_maincamera", main);
			Hold(targets, "_crowd", Child<MapMoveHandler>(go.transform, "MapCanvas/crowd"));	// the drag over the points
			Hold(enemys, "_prefab", Child<EnemyTarget2Handler>(prefabs.transform, "Enemy").gameObject);
			Hold(enemys, "_list", new GameObject("Enemys").transform);

			SceneMapBottomMenuHandler menu = Child<SceneMapBottomMenuHandler>(go.transform, "BottomMenu");
			Hold(c, "_sceneMapBottomMenuHandler", menu);
			Click(menu, "menu/invent", 1, c.OnInventSceneShow);
			SceneBottomSystemMenuHandler sys = Child<SceneBottomSystemMenuHandler>(go.transform, "SystemMenu");
			Hold(c, "_SceneBottomSystemMenuHandler", sys);
			Hold(sys, "_saveLoadMode", GameObject.Find("CoreSystem/SaveLoad").GetComponent<SaveLoadMode>());
			Click(sys, "system/Save", 1, sys.OnSaveShow);
			Click(sys, "system/Load", 1, sys.OnLoadShow);
			Click(sys, "system/Qsave", 1, sys.OnQuickSave);
			Click(sys, "system/Qload", 1, sys.OnQuickLoad);
			Click(sys, "system/Config", 1, sys.OnOptionShow);
		}

		/// The prefab of a map point: MapTarget2Handler, and under it the clickable town (TargetTown2Handler)
		/// in which the structure's prefab is placed.
		static GameObject Point(Transform holder, Camera main)
		{
			MapTarget2Handler point = Child<MapTarget2Handler>(holder, "Point");
			TargetTown2Handler town = Child<TargetTown2Handler>(point.transform, "town");
			town.gameObject.AddComponent<BoxCollider>();
			point.towns = town;
			point.maincamera = main;
			Hold(town, "_MapTargetHandler", point);
			return point.gameObject;
		}

		/// The structure asset (TownPrefabObject2): a prefab for each kind of point, with its TargetHandler.
		static Object Structure()
		{
			var asset = ScriptableObject.CreateInstance<TownPrefabObject2>();
			asset.name = DungeonStructure;
			TargetHandler floor = new GameObject("floor").AddComponent<TargetHandler>();
			TargetHandlerBox box = Part<TargetHandlerBox>("box", "Boxs");
			box.Boxs = box.Emblems = box.transform.Find("Boxs").gameObject;
			TargetHandlerDoors door = Part<TargetHandlerDoors>("door", "Door1");
			door.Door1 = door.transform.Find("Door1").gameObject;
			TargetHandlerEmb goal = Part<TargetHandlerEmb>("goal", "Emblems");
			goal.Emblems = goal.transform.Find("Emblems").gameObject;
			TargetHandlerSwitch sw = Part<TargetHandlerSwitch>("switch", "Off");
			sw.Off = sw.transform.Find("Off").gameObject;
			sw.On = new GameObject("On").gameObject;
			sw.On.transform.SetParent(sw.transform, false);
			asset.datas = new[] { floor.gameObject, box.gameObject, door.gameObject, goal.gameObject, sw.gameObject };
			// the sounds of a point: walk, box (by the view's n: 0 box, 2 crest), heal, door, switch, stairs
			var audio = ScriptableObject.CreateInstance<TargetActionAudio>();
			audio.walk = audio.box = audio.action = audio.heal = audio.doors = audio.switchs = audio.updown = new AudioClip[3];
			for (int i = 0; i < audio.walk.Length; i++) audio.walk[i] = (AudioClip)UnityEngine.StandIn.Assets.Blank(typeof(AudioClip), "se" + i);
			foreach (GameObject p in asset.datas) p.GetComponent<TargetHandler>().targetAudio = audio;
			return asset;
		}

		/// A structure's prefab: its TargetHandler and the part that it moves.
		static T Part<T>(string name, string part) where T : TargetHandler
		{
			T h = new GameObject(name).AddComponent<T>();
			new GameObject(part).transform.SetParent(h.transform, false);
			return h;
		}

		/// The strategy map: its bottom menu (BottomMenuHandler) with its buttons; the win goes on to the
		/// walk's node "win".
		static void Slg()
		{
			BottomMenuHandler m = SlgMenu(Canvas<BottomMenuHandler>("MapCanvas"));
			var win = new UnityEngine.Events.UnityEvent();
			win.AddListener(() => CoreModalControl.Instance.RestorModalGoNode("win"));
			Hold(m, "_OnWin", win);
			var turn = new UnityEngine.Events.UnityEvent();
			turn.AddListener(m.UpdateData);
			Hold(m, "_OnTrun", turn);
		}

	}
}
