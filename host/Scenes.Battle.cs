// The battle scene: BattleScene (BattleControl's state machine, BattleView and its calc and exec, the command
// buttons of UiHandler, the skill and item plates, the member change, the information views and the result);
// its debug start BattleSelector is in Scenes.Selector.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BattleSystem.GEARSofDRAGOON3;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		static partial void RegisterBattle()
		{
			Add("BattleScene", Battle);
		}

		/// BattleScene: "System" holds the view, calc and exec; "BattleCanvas" the control, the command buttons,
		/// the plates and the windows; "waitCanvas" the round's wait modal; "Main Camera" and "Directional
		/// Light" are found by name.
		static void Battle()
		{
			// its GameStarter holds no dummy data: started alone, BattleControl builds its own test parties
			DummyData(null);
			GameObject cameraRig = new GameObject("CameraRig");
			GameObject mainCamera = Child<Camera>(cameraRig.transform, "Main Camera").gameObject;
			new GameObject("Directional Light").AddComponent<Light>();
			var system = new GameObject("System");
			BattleView view = system.AddComponent<BattleView>();
			system.AddComponent<BattleCalc>();
			system.AddComponent<BattleExec>();
			BattleControl ctrl = Canvas<BattleControl>("BattleCanvas");
			Transform c = ctrl.transform;
			UiHandler ui = Child<UiHandler>(c, "Commands");
			Hold(ctrl, "auto", Child<Image>(c, "auto").gameObject);
			Hold(view, "mainCamera", mainCamera);
			Hold(view, "cameraObject", cameraRig);
			Hold(view, "fadePanel", Child<Image>(c, "fadePanel").gameObject);
			Hold(view, "backImage", Child<SpriteRenderer>(system.transform, "backImage").gameObject);
			Child<InformationScroll>(c, "Explanation").text = Child<TMPro.TextMeshProUGUI>(c, "Explanation/text").gameObject;
			Hold(ctrl, "_TEST", Child<TestMain>(system.transform, "TEST"));
			SkillAttackCutinControl cutin = Child<SkillAttackCutinControl>(c, "SkillCutin");
			Hold(cutin, "bacLawImage", Child<UICornersGradient>(cutin.transform, "bacLawImage").gameObject);
			Child<BattleSystem_DORREZO.UVScroll>(cutin.transform, "bacLawImage").gameObject.AddComponent<RawImage>();
			ui.bossBattlePlate = Child<BattleSystem_DORREZO.UVScroll>(c, "bossBattlePlate").gameObject;
			ui.bossBattlePlate.AddComponent<RawImage>();
			Hold(view, "battleScript", Child<ScriptControl>(c, "Script").gameObject);
			WaitCanvasControl wait = Canvas<WaitCanvasControl>("waitCanvas");	// the round's wait modal, which a click goes on from
			Hold(view, "waitCanvas", wait.gameObject);
			Hold(wait, "view", view);

			// the units on the field and their status plates
			GameObject panel = BattlePrefab<DamageView>("SkillPanel").gameObject;
			panel.AddComponent<Image>();
			Child<TMPro.TextMeshProUGUI>(panel.transform, "text");
			var units = new List<UnitMotionControl>();
			for (int i = 0; i < 10; i++)
			{
				UnitMotionControl u = Child<UnitMotionControl>(system.transform, (i < 5 ? "Player" : "Enemy") + i % 5);
				u.no = i % 5;
				u.enemy = i >= 5;
				u.sprite = Child<SpriteRenderer>(u.transform, "sprite");
				u.shadow = Child<SpriteRenderer>(u.transform, "shadow");
				u.guideBeacons = Objects<Transform>(u.transform, "GuideBeacon{0}", 9);
				u.skillPanelPrefab = new List<GameObject> { panel };
				u.viewTotalObject = Child<TMPro.TextMeshProUGUI>(u.transform, "total").gameObject;
				u.viewHitNumberObject = Child<TMPro.TextMeshProUGUI>(u.transform, "hit").gameObject;
				units.Add(u);
			}
			// the damage numbers' panel (its DamageNumber prefabs in the order of its modes: HP, MP, heal HP, heal MP)
			DamageViewControl damage = BattlePrefab<DamageViewControl>("DamageView");
			Hold(damage, "damagePrefabs", Enumerable.Range(0, 4).Select(i => BattlePrefab<DamageNumbersPro.DamageNumber>("DamageNumber" + i).gameObject).ToList());
			ParticlePlayer particles = Child<ParticlePlayer>(system.transform, "particlePlayer");
			Hold(particles, "playerDamagePrefabs", new List<GameObject> { damage.gameObject });
			Hold(particles, "enemyDamagePrefabs", new List<GameObject> { damage.gameObject });
			Hold(view, "unitSpritePlayer", units.Take(5).Select(u => u.gameObject).ToList());
			Hold(view, "unitSpriteEnemy", units.Skip(5).Select(u => u.gameObject).ToList());
			BattleCalc calc = system.GetComponent<BattleCalc>();
			calc.spriteMaterials = Enumerable.Range(0, 3).Select(i => new Material()).ToList();
			calc.ailmentMaterials = Enumerable.Range(0, 20).Select(i => new Material()).ToList();
			calc.ailmentEffects = Enumerable.Range(0, 20).Select(i => new GameObject("ailment" + i)).ToList();
			calc.ailmentEffects.ForEach(e => { e.transform.SetParent(system.transform, false); e.SetActive(false); });
			List<StatusControl> players = Objects<StatusControl>(c, "Status/Player{0}", 5);
			Hold(view, "statusCtrlPlayer", players);
			Hold(ui, "statusCtrl", players);
			EnemyStatusGroupControl group = Child<EnemyStatusGroupControl>(c, "EnemyStatus");
			List<StatusControl> enemies = Objects<StatusControl>(group.transform, "Enemy{0}", 5);
			Hold(view, "statusCtrlEnemy", enemies);
			Hold(group, "enemyStatusList", enemies.ConvertAll(e => e.gameObject));
			Hold(group, "targetMarker", Child<Image>(group.transform, "targetMarker").gameObject);
			Click(group, "Enemy{0}", 5, group.OnSelectTarget);
			List<SpecialGaugeControl> gauges = Objects<SpecialGaugeControl>(c, "Gauge{0}", 2);
			Hold(view, "spGauges", gauges);
			foreach (SpecialGaugeControl g in gauges) Hold(g, "stars", Objects<Image>(g.transform, "star{0}", 2));
			MemberChangeControl change = Child<MemberChangeControl>(c, "MemberChange");
			Hold(change, "playerGauge", gauges[0]);
			view.SpriteShadowList = new List<Sprite>(new Sprite[4]);

			// the command buttons, in the order of UiHandler's MENUs
			string[] menu = { "Back", "Pallet", "Item", "Defence", "Attack", "Information", "Skip", "Escape", "Change", "Option", "Auto" };
			Hold(ui, "menuButtons", menu.Select(n => Child<Button>(c, "Commands/" + n).gameObject).ToList());
			Click(ui, "Back", 1, ui.Back);
			Click(ui, "Pallet", 1, ui.ChangePalette);
			Click(ui, "Item", 1, ui.UseItem);
			Click(ui, "Defence", 1, ui.PressBasicDefence);
			Click(ui, "Attack", 1, ui.PressBasicAttack);
			Click(ui, "Information", 1, ui.Information);
			Click(ui, "Skip", 1, ui.Skip);
			Click(ui, "Escape", 1, ui.Escape);
			Click(ui, "Change", 1, ui.ChangeMember);
			Click(ui, "Change", 1, change.OnOpen);
			Click(ui, "Option", 1, ui.Option);
			Click(ui, "Auto", 1, ui.Auto);
			Click(ui, "ReleaseAuto", 1, ui.ReleaseAuto);
			Click(ui, "Help", 1, ui.Help);

			// the skill plate that UiHandler makes for each card of the palette
			SkillPlateControl plate = BattlePrefab<SkillPlateControl>("SkillPlate");
			plate.gameObject.AddComponent<Image>();
			plate.gameObject.AddComponent<CanvasGroup>();
			plate.gameObject.AddComponent<Button>().onClick.AddListener(plate.OnClick);
			Hold(plate, "_button", plate.gameObject);
			Hold(ui, "skillPlatePrefab", plate.gameObject);
			Click(plate, "selectAlly/ally{0}", 5, plate.SubmitSelsectAlly);	// an ally skill's target
			Hold(plate, "allys", Objects<Transform>(plate.transform, "selectAlly/ally{0}", 5).ConvertAll(t => t.gameObject));

			// the item window (UseItem): an item plate for each usable item, then its ally
			ItemUseControl items = Child<ItemUseControl>(c, "itemUseCrtl");
			UseItemPrefabControl item = BattlePrefab<UseItemPrefabControl>("UseItem");
			Button itemButton = item.gameObject.AddComponent<Button>();
			itemButton.onClick.AddListener(item.OnClick);
			Hold(item, "_button", itemButton);
			item.allysPosition = item.transform;
			Hold(items, "itemPrefab", item.gameObject);
			Click(items, "selectAlly/ally{0}", 5, items.OnAllyClick);
			Hold(items, "allys", Objects<Transform>(items.transform, "selectAlly/ally{0}", 5).ConvertAll(t => t.gameObject));
			Hold(items, "allyFace", Objects<Image>(items.transform, "selectAlly/ally{0}/face", 5));
			Hold(items, "onMouseImage", Objects<Image>(items.transform, "selectAlly/ally{0}/onMouse", 5).ConvertAll(i => i.gameObject));

			// the member change (Change): a box for each place of the party, two boxes clicked swap, then apply
			MemberBoxControl box = BattlePrefab<MemberBoxControl>("MemberBox");
			Click(box, "button", 1, box.OnClick);
			Hold(box, "button", Child<Button>(box.transform, "button"));
			Hold(change, "memberBoxPrefab", new List<GameObject> { box.gameObject, box.gameObject });
			Hold(change, "memberBoxField", Objects<Transform>(change.transform, "panel/field{0}", 18).ConvertAll(t => t.gameObject));
			Child<CanvasGroup>(change.transform, "panel");
			Click(change, "panel/apply", 1, change.OnApply);
			Hold(change, "apply", Child<Button>(change.transform, "panel/apply"));
			Click(change, "panel/close", 1, change.OnClose);

			// the enemies' information (Information): a viewer for each enemy, and its close button
			EnemyInformationController enemyInfo = Child<EnemyInformationController>(c, "enemyInfo");
			EnemyStatusViewer viewer = BattlePrefab<EnemyStatusViewer>("EnemyStatusViewer");
			Hold(viewer, "weakness", Objects<Image>(viewer.transform, "weakness{0}", 3));
			Hold(viewer, "status", Objects<TMPro.TextMeshProUGUI>(viewer.transform, "status{0}", 6));
			Hold(enemyInfo, "statusViewerPrefab", viewer.gameObject);
			Click(enemyInfo, "close", 1, enemyInfo.HideEnemyInfo);

			// the result: its gauges, the plates of the members and the spoils, and the close button
			BattleResultControl result = Child<BattleResultControl>(c, "result");
			foreach (string g in new[] { "gold", "ether", "guild" }) Hold(result, g, Child<GaugeControl>(result.transform, g).gameObject);
			ResultMainUnitControl member = BattlePrefab<ResultMainUnitControl>("ResultMember");
			Hold(member, "proGauge", Child<Image>(member.transform, "proGauge"));
			Child<GaugeControl>(member.transform, "proGauge");
			Hold(result, "mainMemberPrefab", member.gameObject);
			ResultItemControl spoil = BattlePrefab<ResultItemControl>("ResultItem");
			spoil.gameObject.AddComponent<DrugExpander>();	// a spoil dragged to the bag or the trash
			Child<ButtonExpander>(spoil.transform, "button");
			Hold(spoil, "button", Child<Button>(spoil.transform, "button"));
			Hold(result, "itemPrefab", spoil.gameObject);
			Click(result, "close", result.Close);

			Link(system, ctrl.gameObject, GameObject.Find("Prefabs"));
			GameObject.Find("Prefabs").SetActive(false);
			system.transform.Find("TEST").gameObject.SetActive(false);
		}

		//---------------------------------------------------------------------------
		// the scene file's references

		/// A prefab that the scene's fields name: an object under the inactive root "Prefabs" (Instantiate makes
		/// active copies of it), with a component of type T.
		static T BattlePrefab<T>(string name) where T : Component
		{
			GameObject root = GameObject.Find("Prefabs") ?? new GameObject("Prefabs");
			return Child<T>(root.transform, name);
		}

		/// count objects at a path under parent (formatted with the index), each with a component of type T.
		static List<T> Objects<T>(Transform parent, string path, int count) where T : Component
		{
			var list = new List<T>();
			for (int i = 0; i < count; i++) list.Add(Child<T>(parent, string.Format(path, i)));
			return list;
		}

		/// Points the object fields of the game's types that the scene left empty at the scene's one component of
		/// their type, made (a child named after the field) where the scene has none.
		static void Link(params GameObject[] roots)
		{
			List<Component> all = roots.SelectMany(r => r.GetComponentsInChildren<Component>(true)).ToList();
			for (int i = 0; i < all.Count; i++)
			{
				Component comp = all[i];
				for (System.Type t = comp.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						System.Type ft = fi.FieldType;
						bool serialized = fi.IsPublic || fi.IsDefined(typeof(SerializeField), false);
						if (ft == typeof(GameObject) && serialized && fi.GetValue(comp) as Object == null)
						{
							fi.SetValue(comp, Child<Image>(comp.transform, fi.Name).gameObject);
						}
						if (ft == typeof(List<Sprite>) && (fi.IsPublic || fi.IsDefined(typeof(SerializeField), false)) && ((fi.GetValue(comp) as List<Sprite>)?.Count ?? 0) == 0)
						{
							fi.SetValue(comp, Enumerable.Range(0, 8).Select(n => (Sprite)UnityEngine.StandIn.Assets.Blank(typeof(Sprite), fi.Name + n)).ToList());
						}
						if (ft.Assembly != typeof(BattleView).Assembly || !typeof(Component).IsAssignableFrom(ft) || ft.IsAbstract) continue;
						if (fi.GetValue(comp) as Object != null || (!fi.IsPublic && !fi.IsDefined(typeof(SerializeField), false))) continue;
						List<Component> match = all.Where(x => ft.IsInstanceOfType(x) && x != comp).ToList();
						if (match.Count == 0)
						{
							var go = new GameObject(fi.Name);
							go.transform.SetParent(comp.transform, false);
							match.Add(go.AddComponent(ft));
							all.Add(match[0]);
						}
						if (match.Count == 1) fi.SetValue(comp, match[0]);
					}
				}
			}
		}
	}
}
