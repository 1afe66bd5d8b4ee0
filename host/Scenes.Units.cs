// The unit, stone, inventory, item box, shop, atelier and item use scenes: their controls, the handlers
// they find, the values their scene files held in serialized fields, and the persistent listeners of their
// buttons.
using System;
using CoreSystem;
using DataSet;
using CoreSystem.Expander;
using ItemListInfo;
using UnityEngine;
using UnityEngine.StandIn;

namespace Host
{
	public static partial class Scenes
	{
		static partial void RegisterUnits()
		{
			Add("UnitScene", Unit);
			Add("StoneScene", Stone);
			Add("ShopScene", Shop);
			Add("AtelierScene", Atelier);
			Add("ItemUseScene", ItemUse);
			Additive("InventScene", Invent);
			Additive("InventBoxScene", InventBox);
		}

		/// The unit screen: the character matrix (the party's places, each dragged onto another: OnCharaSet; the
		/// four parties' heads likewise: OnPartySet) showing the chosen character in the character's information
		/// (its seven attribute values), the mode tabs, the shift of the chosen character; the unit list dragged
		/// onto the character's four unit places (OnUnitSet, a set one clicked twice: OnUnitReject) and the unit
		/// rejects; the item list dragged onto the character's equipment (OnEquipSet) and its reject button.
		static void Unit()
		{
			UnitScene.UnitControl c = Canvas<UnitScene.UnitControl>("UnitCanvas");
			UnitScene.CharaInfo2Handler info = Child<UnitScene.CharaInfo2Handler>(c.transform, "EventCanvas/chara/charaInfo");
			ValueListControl mats = Child<ValueListControl>(info.transform, "_mats");
			for (int i = 0; i < 7; i++) Child<ValueControl>(mats.transform, "mat" + i);
			Hold(info, "_mats", mats);
			UnitScene.CharaMatrixHandler matrix = Child<UnitScene.CharaMatrixHandler>(c.transform, "EventCanvas/chara/charaMatrix");
			matrix.dataInfo = info;
			ValueGameObjectListControl places = Places<UnitScene.CharaMatrixBlockHandler>(matrix, "List", DataSetDef.PARTYDATA_DIVISION, "chara");
			// the list's drop (a template that each place copies on Awake), kept off the screen
			Transform template = Child<Transform>(places.transform, "_DropReciever");
			template.gameObject.SetActive(false);
			Hold(places, "_DropReciever", Drop(template, c.OnCharaSet));
			for (int i = 0; i < DataSetDef.PARTYDATA_DIVISION / 5; i++)
			{
				ExpanderData party = Child<ExpanderData>(c.transform, "EventCanvas/chara/OnPartySet/Party" + i);
				party.index = i;
				Drag(party, "party");
				Drop(party, c.OnPartySet);
			}
			Tabs(c, "EventCanvas/modebutton", 3, c.OnTab);
			Buttons(c, "EventCanvas/chara/", c.OnShiftUP, c.OnShiftDown);
			Buttons(c, "EventCanvas/unit/", c.OnUnitAllReject, c.OnUnitAllRejectAll);

			UnitScene.UnitListHandler units = UnitList(c, "EventCanvas/unit/");
			UnitScene.UnitInfoHandler unitInfo = units.dataInfo;
			UnitScene.CharaUnitShiftHandler unitSet = Child<UnitScene.CharaUnitShiftHandler>(c.transform, "EventCanvas/unit/controlpanel");
			Hold(unitSet, "_infoHandler", unitInfo);
			Hold(unitSet, "_unitList", units);
			Hold(unitSet, "_OnSetEvent", Event<UnitScene.CharaUnitShiftHandler.HandlerEvent, int, object>(c.OnUnitSet));
			Hold(unitSet, "_OnRejectEvent", Event<UnitScene.CharaUnitShiftHandler.HandlerEvent, int, object>(c.OnUnitReject));
			UnitScene.CharaUnitHandler unitPlaces = Child<UnitScene.CharaUnitHandler>(unitSet.transform, "chara");
			for (int i = 0; i < 4; i++)
			{
				UnitScene.UnitSetInfoReceiver r = Receiver<UnitScene.UnitSetInfoReceiver>(Child<UnitScene.UnitListBlockCharaHandler>(unitPlaces.transform, "Block" + i).gameObject, unitInfo);
				r.pos = i;
				Hold(r, "_unitset", unitPlaces);
				Hold(r, "_OnRejectEvent", unitSet);
				Drop(r, unitSet.OnSetEvent);
			}

			ItemInfoHandler itemInfo = Child<ItemInfoHandler>(c.transform, "EventCanvas/item/itemInfo");
			SkillSetListHandler items = Child<SkillSetListHandler>(c.transform, "EventCanvas/item/itemList");
			items.dataInfo = itemInfo;
			ValueGameObjectListControl itemBlocks = Blocks(items, "List", 10, false);
			foreach (GameObject b in itemBlocks.block) Drag(b.GetComponent<ExpanderData>(), "item");
			Hold(items, "_blocks", itemBlocks);
			Click(items, "PageUp", items.OnPageUp);
			Click(items, "PageDown", items.OnPageDown);
			UnitScene.CharaItemShiftHandler itemSet = Child<UnitScene.CharaItemShiftHandler>(c.transform, "EventCanvas/item/controlpanel");
			Hold(itemSet, "_infoHandler", itemInfo);
			Hold(itemSet, "_OnSetEvent", Event<UnitScene.CharaItemShiftHandler.HandlerEvent, object>(c.OnEquipSet));
			Hold(itemSet, "_OnRejectEvent", Event<UnitScene.CharaItemShiftHandler.HandlerEvent, object>(c.OnEquipReject));
			ItemImageBlockHandler equip = Child<ItemImageBlockHandler>(itemSet.transform, "_equip");
			Hold(itemSet, "_equip", equip);
			Drop(equip, itemSet.OnSetEvent);
			Click(itemSet, "OnRejectEvent", itemSet.OnRejectEvent);
		}

		/// The stone screen: StoneControl and its unit list.
		static void Stone()
		{
			UnitList(Canvas<UnitScene.StoneControl>("StoneCanvas"), "EventCanvas/");
		}

		/// A unit list (unitList, its blocks dragged as "unit" and showing their unit in unitInfo when clicked, its pages,
		/// its five job switches and its order toggle).
		static UnitScene.UnitListHandler UnitList(Component c, string folder)
		{
			UnitScene.UnitListHandler units = Child<UnitScene.UnitListHandler>(c.transform, folder + "unitList");
			units.dataInfo = Child<UnitScene.UnitInfoHandler>(c.transform, folder + "unitInfo");
			for (int i = 0; i < 7; i++) Child<ValueControl>(units.dataInfo.transform, "panel/name/mate/mat" + i);	// its attribute values
			// the job switches (all on) that the list is narrowed by
			var jobs = new ButtonExpander[5];
			for (int i = 0; i < jobs.Length; i++) jobs[i] = Child<ButtonExpander>(units.transform, "modes/button" + i);
			Hold(Child<ValueTabSwitchControl>(units.transform, "modes"), "_buttons", jobs);
			// the ascending / descending toggle, the list drawn again from its first page
			ValueToggleIconControl order = Child<ValueToggleIconControl>(units.transform, "modes/SortUp");
			Child<ButtonExpander>(units.transform, "modes/SortUp").ResetControlComponents();
			var changed = new ValueToggleIconControl.OnChangedEvent();
			changed.AddListener(b => units.ItemsDataPage());
			Hold(order, "_OnChanged", changed);
			foreach (GameObject b in Places<UnitScene.UnitListBlockHandler>(units, "List", 12, "unit").block)
			{
				Receiver<UnitScene.UnitInfoReceiver>(b, units.dataInfo);
				Hold(b.GetComponent<UnitScene.UnitListBlockHandler>(), "_favos", new Sprite[2]);	// the bookmark's off and on
				for (int i = 0; i < 4; i++) Child<ValueControl>(b.transform, "panel/stat/skill" + i);	// its four skills
			}
			Click(units, "PageUp", units.OnPageUp);
			Click(units, "PageDown", units.OnPageDown);
			return units;
		}

		/// A list (ValueGameObjectListControl) of blocks with a handler of type T and their ExpanderData, each
		/// dragged with the identifier.
		static ValueGameObjectListControl Places<T>(Component c, string path, int count, string id) where T : Component
		{
			ValueGameObjectListControl list = Child<ValueGameObjectListControl>(c.transform, path);
			var objects = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				objects[i] = Child<T>(list.transform, "Block" + i).gameObject;
				Drag(objects[i].AddComponent<ExpanderData>(), id);
			}
			Hold(list, "_block", objects);
			return list;
		}

		/// A receiver on a block, showing the block's data in the info panel when clicked.
		static T Receiver<T>(GameObject block, InfoHandlerBase info) where T : InfoReceiverBase
		{
			T r = block.AddComponent<T>();
			Hold(r, "_infoHandlerBase", info);
			Hold(r, "_ExpanderData", block.GetComponent<ExpanderData>() ?? block.AddComponent<ExpanderData>());
			Unset(r, "_IExtraReceiver");
			return r;
		}

		/// A handler's event with one persistent listener.
		static E Event<E, A>(UnityEngine.Events.UnityAction<A> call) where E : UnityEngine.Events.UnityEvent<A>, new()
		{
			var ev = new E();
			ev.AddListener(call);
			return ev;
		}

		static E Event<E, A, B>(UnityEngine.Events.UnityAction<A, B> call) where E : UnityEngine.Events.UnityEvent<A, B>, new()
		{
			var ev = new E();
			ev.AddListener(call);
			return ev;
		}

		/// Item use: the item list, and the five members of the page to use an item on.
		static void ItemUse()
		{
			ShopScene.ItemUseControl c = Canvas<ShopScene.ItemUseControl>("ItemUseCanvas");
			UnitScene.CharaItemuseShiftHandler shift = Child<UnitScene.CharaItemuseShiftHandler>(c.transform, "EventCanvas/controlpanel");
			var members = new UnitScene.CharaSingleHandler[5];
			for (int i = 0; i < members.Length; i++) members[i] = Child<UnitScene.CharaSingleHandler>(shift.transform, "chara" + i);
			Hold(shift, "_chara", members);
			Hold(shift, "_itemInfo", Child<ItemInfoHandler>(c.transform, "EventCanvas/itemInfo"));
			Hold(shift, "_itemList", Child<SkillSetListHandler>(c.transform, "EventCanvas/itemList"));
			Click(shift, "chara{0}", 5, shift.OnSetEvent);
		}

		/// The shop: the list to buy from (item0) and the party's bag to sell from (item1), the totals, the
		/// storage and shop mode selectors, and the buy and sell buttons.
		static void Shop()
		{
			ShopScene.ShopControl c = Canvas<ShopScene.ShopControl>("ShopCanvas");
			InfoHandlerBase buy = Box<ShopScene.ItemInfo3Handler>(c, "MainCanvas/Window/item0", true);
			InfoHandlerBase sale = Box<ItemInfo2Handler>(c, "MainCanvas/Window/item1");
			Hold(buy, "_stackingEvent", StackEvent(c.OnViewTotalCost));
			Hold(sale, "_stackingEvent", StackEvent(c.OnViewTotalCostSale));
			Hold(c, "_payment", new[] { Child<ValueControl>(c.transform, "MainCanvas/Window/payment0"), Child<ValueControl>(c.transform, "MainCanvas/Window/payment1") });
			Hold(c, "_storages", Buttons(c, "MainCanvas/Window/storage{0}", 2, c.OnStorageSelect));
			Hold(c, "_shopmodes", Buttons(c, "MainCanvas/Window/mode{0}", 2, c.OnModeSelect));
			Hold(c, "_count", Count(c, "MainCanvas/Window/count", c.ViewTotalCost));
			Click(c, "MainCanvas/Window/Buy", 1, c.OnBay);
			Click(c, "MainCanvas/Window/Sale", 1, c.OnSale);
			Click(c, "MainCanvas/Window/chara{0}", 5, c.OnSetChara);
			SystemMenu(c.transform, "MainCanvas/SceneBottom2");
		}

		/// The inventory (additive, root "InventScene", with the skill edit and enchantment screens opened over
		/// it as roots of their own): the party's members (each dragged to change places and
		/// taking a bag item or a skill dropped on it), the bag (its blocks dragged as "bags"), the character
		/// buttons, the leader, member change, enchantment and skill list buttons.
		static void Invent()
		{
			InventScene.InventControl c = Canvas<InventScene.InventControl>("InventScene");
			Box<ItemInfo1Handler>(c, "MainCanvas/Window/item1");
			BoxItemListHandler bag = c.transform.Find("MainCanvas/Window/item1/itemList").GetComponent<BoxItemListHandler>();
			Hold(bag, "_number", Count(bag, "number", () => { }));
			foreach (ExpanderData d in bag.GetComponentsInChildren<ExpanderData>(true)) Drag(d, "bags");
			Hold(c, "_memberchange", Members(c, "MainCanvas/member", "mc", c.OnDropSet));
			Hold(c, "_memberchangeskill", Members(c, "MainCanvas/memberskill", "mc", c.OnDropSkillUse));
			InventScene.SkillEditControl skill = Canvas<InventScene.SkillEditControl>("SkillEdit");
			Hold(skill, "_InventControl", c);
			for (int i = 0; i < 70; i++)
			{
				SkillListBlockHandler b = SkillBlock(skill, "panel/skilllist/Block" + i);
				b.buttonExpander = Child<ButtonExpander>(b.transform, "buttonExpander");
				Click(b, "buttonExpander", 1, b.OnLevelUp);
				b.switchExpander = Child<ButtonExpander>(b.transform, "switchExpander");
				Click(b, "switchExpander", 1, b.OnSwitch);
				Listen(b, "_OnLevelUp", skill.OnGetSkillLevelUp);
				Listen(b, "_OnSwitch", skill.OnGetSkillActive);
			}
			for (int i = 0; i < 9; i++) Drop(SkillBlock(skill, "panel/setlist/Block" + i).GetComponent<ExpanderData>(), skill.OnDropSet);
			Hold(skill, "_tabButton", Buttons(skill, "panel/tab{0}", 3, skill.OnTabSet));
			Buttons(skill, "panel/", skill.OnApply, skill.OnSkillAllReset, skill.OnHide);
			Hold(c, "_skillEdit", skill);
			Hold(c, "_enchantList", Canvas<InventScene.EnchantListControl>("EnchantList"));
			Buttons(c, "MainCanvas/Window/", c.OnNext, c.OnPrev, c.OnSetLeader, c.OnMemberChange, c.OnEnchantList, c.OnSkillList);
			Click(c, "MainCanvas/Window/chara{0}", 5, c.OnSetChara);
		}

		/// The item box (additive, root "InventBoxScene"): the bag (its blocks dragged), the trash taking a
		/// dropped item (then the apply button's check), the storage taking one (OnItemMoveDrop2), the
		/// over-capacity text and the apply button.
		static void InventBox()
		{
			InventScene.InventBoxControl c = Canvas<InventScene.InventBoxControl>("InventBoxScene");
			BoxItemHandler bag = Child<BoxItemHandler>(c.transform, "MainCanvas/Window/item1");
			Box<ItemInfo1Handler>(c, "MainCanvas/Window/item1");
			foreach (ExpanderData d in bag.GetComponentsInChildren<ExpanderData>(true)) Drag(d, "bags");
			Drop(Child<ExpanderData>(c.transform, "MainCanvas/Window/trash"), bag.OnItemDeleteDrop, e => c.SetApply());
			Drop(Child<ExpanderData>(c.transform, "MainCanvas/Window/OnItemMoveDrop2"), c.OnItemMoveDrop2);
			Hold(c, "_apply", Buttons(c, "MainCanvas/Window/OnApplay", 1, c.OnApplay)[0]);
			Hold(c, "_text", Child<TMPro.TextMeshProUGUI>(c.transform, "MainCanvas/Window/text"));
		}

		/// A skill block (its colours by icon type and its "used" pictures).
		static SkillListBlockHandler SkillBlock(Component c, string path)
		{
			SkillListBlockHandler b = Child<SkillListBlockHandler>(c.transform, path);
			b.gameObject.AddComponent<ExpanderData>();
			Hold(b, "_color", new[] { Color.white, Color.white, Color.white, Color.yellow });
			Hold(b, "_useds", new Sprite[3]);
			return b;
		}

		/// A persistent listener on a button event of a component.
		static void Listen(Component c, string field, UnityEngine.Events.UnityAction<ButtonEventData> call)
		{
			var ev = new ExpanderButtonEvent();
			ev.AddListener(call);
			Hold(c, field, ev);
		}

		/// The party's members (MemberChangeHandler): ten blocks, each dragged (id) and taking drops.
		static InventScene.MemberChangeHandler Members(Component c, string path, string id, UnityEngine.Events.UnityAction<ButtonEventData> drop)
		{
			var m = Child<InventScene.MemberChangeHandler>(c.transform, path);
			var blocks = new UnitScene.CharaSingleHandler[10];
			for (int i = 0; i < blocks.Length; i++)
			{
				blocks[i] = Child<UnitScene.CharaSingleHandler>(m.transform, "Block" + i);
				ExpanderData d = blocks[i].gameObject.AddComponent<ExpanderData>();
				d.index = i;
				Drag(d, id);
				Drop(d, drop);
			}
			Hold(m, "_blockList", blocks);
			return m;
		}

		/// A block that can be dragged, with its identifier.
		static void Drag(ExpanderData block, string id)
		{
			DrugExpander e = block.gameObject.AddComponent<DrugExpander>();
			Hold(e, "m_id", id);
		}

		/// A block that takes drops, calling the handlers with [0] the block and [1] the dragged one.
		static DropReciever Drop(Component block, params UnityEngine.Events.UnityAction<ButtonEventData>[] calls)
		{
			DropReciever r = block.gameObject.AddComponent<DropReciever>();
			var ev = new ExpanderButtonEvent();
			foreach (var call in calls) ev.AddListener(call);
			Hold(r, "m_OnDrop", ev);
			return r;
		}

		/// The atelier: the bag's equipment to choose (item1, each block's button sets the item), the mode
		/// buttons, and each mode's handler with its count and its button.
		static void Atelier()
		{
			ShopScene.AtelierControl c = Canvas<ShopScene.AtelierControl>("AtelierCanvas");
			InfoHandlerBase info = Box<ItemInfo1Handler>(c, "MainCanvas/Window/item1", false, c.gameObject);
			Hold(info.transform.parent.GetComponentInChildren<BoxItemListHandler>(), "_inbox", (int)DataSetDef.ENUM_INBOX.装備中);
			foreach (ItemListBlockHandler b in info.transform.parent.GetComponentsInChildren<ItemListBlockHandler>(true))
			{
				Click(b, "Button", 1, c.OnSetItem);
				Drag(b.GetComponent<ExpanderData>(), "bags");
			}
			// the chosen equipment's nine sockets: a stone dropped on one is set there, its button takes it off
			ItemInfoViewHandler equip = Child<ItemInfoViewHandler>(c.transform, "MainCanvas/Window/Panel/unitequips");
			Hold(c, "_unitequips", equip);
			for (int i = 0; i < 9; i++)
			{
				ItemListBlockHandler socket = Child<ItemListBlockHandler>(equip.transform, "panel/Sockets/Block" + i);
				socket.gameObject.AddComponent<ExpanderData>().index = i;
				Hold(socket, "_isview", true);	// a set stone shows though none of its kind is left free
				Drop(socket, c.OnEquipStoneDropSet);
				Click(socket, "Button", 1, c.OnEquipStoneReSet);
				socket.transform.Find("Button").GetComponent<ButtonExpander>().buttonIndex = i;
			}
			ButtonExpander[] modes = Buttons(c, "MainCanvas/Window/mode{0}", 6, c.OnStoneItemMode);
			for (int i = 1; i < modes.Length; i++) modes[i].buttonIndex = i - 1;
			Hold(c, "_ModeButtom", modes);
			const string panel = "MainCanvas/Window/Panel/";
			var enchant1 = Done<ShopScene.EnchantHandler>(c, panel + "Enchant1Handler", c.OnAddPoint);
			Hold(enchant1, "_count", Count(enchant1, "count", c.OnAddPointSocketUpdate));
			var enchant2 = Done<ShopScene.EnchantHandler>(c, panel + "Enchant2Handler", c.OnAddSocket);
			Hold(enchant2, "_count", Count(enchant2, "count", c.OnAddPointSocketUpdate));
			Done<ShopScene.DisassemblyHandler>(c, panel + "DisassemblyHandler", c.OnDisassembly);
			var install = Done<ShopScene.MagicaInstallHandler>(c, panel + "MagicaInstallHandler", c.OnMagicaInstall);
			Click(install, "OnMagicaUninstall", 1, c.OnMagicaUninstall);
			var select = Done<ShopScene.MagicaSelectHandler>(c, panel + "Magica Select", c.OnMagicaSelect);
			Hold(select, "_count", Count(select, "count", c.OnMagicaSelectUpdate));
			ValueGameObjectListControl stones = Blocks(select, "List", 10, true);
			foreach (GameObject b in stones.block)
			{
				Click(b.GetComponent<ItemListBlockHandler>(), "Button", 1, c.OnSetStoneItem);
				Drag(b.GetComponent<ExpanderData>(), "stone");	// onto a socket of the chosen equipment
			}
			Hold(select, "_blocks", stones);
			Click(c, "MainCanvas/Window/chara{0}", 5, c.OnSetChara);
			SystemMenu(c.transform, "MainCanvas/SceneBottom2");
		}

		//---------------------------------------------------------------------------

		/// An item box (BoxItemHandler) at a path: its info panel (a handler of type T) and its list of
		/// item blocks, each a receiver that stacks its item on the info panel when clicked (asking the
		/// control, where it is an IExtraReceiver, whether an item is the stacked one).
		static InfoHandlerBase Box<T>(Component c, string path, bool isview = false, GameObject extra = null, int blocks = 10) where T : InfoHandlerBase
		{
			BoxItemHandler box = Child<BoxItemHandler>(c.transform, path);
			T info = Child<T>(box.transform, "itemInfo");
			Hold(box, "_itemInfo", info);
			BoxItemListHandler list = Child<BoxItemListHandler>(box.transform, "itemList");
			list.dataInfo = info;
			Hold(box, "_itemList", list);
			ValueGameObjectListControl blockList = Blocks(list, "List", blocks, isview);
			foreach (GameObject o in blockList.block)
			{
				ItemInfoReceiver r = o.AddComponent<ItemInfoReceiver>();
				Hold(r, "_infoHandlerBase", info);
				Hold(r, "_ExpanderData", o.GetComponent<ExpanderData>());
				if (extra != null) Hold(r, "_IExtraReceiver", extra);
				else Unset(r, "_IExtraReceiver");
			}
			Hold(list, "_blocks", blockList);
			Click(list, "PageUp", list.OnPageUp);
			Click(list, "PageDown", list.OnPageDown);
			return info;
		}

		/// A count with its up and down buttons (count 1 to 99), redrawing through the handler.
		static ValueCountUpDownControl Count(Component c, string path, UnityEngine.Events.UnityAction redraw)
		{
			ValueCountUpDownControl count = Child<ValueCountUpDownControl>(c.transform, path);
			count.count = 1;
			count.max = 99;
			var ev = new ValueCountUpDownControlEvent();
			ev.AddListener(redraw);
			Hold(count, "_OnDrawEvent", ev);
			Click(count, "Up", 1, count.OnValueUp);
			Click(count, "Down", 1, count.OnValueDown);
			return count;
		}

		/// A list of item blocks (ItemListBlockHandler with its ExpanderData, index = its place) at a path.
		static ValueGameObjectListControl Blocks(Component c, string path, int count, bool isview)
		{
			ValueGameObjectListControl list = Child<ValueGameObjectListControl>(c.transform, path);
			var objects = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				ItemListBlockHandler b = Child<ItemListBlockHandler>(list.transform, "Block" + i);
				b.gameObject.AddComponent<ExpanderData>().index = i;
				Hold(b, "_isview", isview);
				objects[i] = b.gameObject;
			}
			Hold(list, "_block", objects);
			return list;
		}

		/// An atelier mode's handler with its button (_done).
		static T Done<T>(Component c, string path, UnityEngine.Events.UnityAction<ButtonEventData> call) where T : ShopScene.AtelierCostHandler
		{
			T h = Child<T>(c.transform, path);
			Click(h, "_done", 1, call);
			Hold(h, "_done", h.transform.Find("_done").GetComponent<ButtonExpander>());
			return h;
		}

		/// ButtonExpanders at a path (count of them), each calling the handler; returned for the control's array.
		static ButtonExpander[] Buttons(Component c, string path, int count, UnityEngine.Events.UnityAction<ButtonEventData> call)
		{
			Click(c, path, count, call);
			var r = new ButtonExpander[count];
			for (int i = 0; i < count; i++) r[i] = c.transform.Find(string.Format(path, i)).GetComponent<ButtonExpander>();
			return r;
		}

		/// An additive scene: loaded beside another, without the "CoreSystem" object.
		static void Additive(string name, Action build)
		{
			Engine.Scenes[name] = build;
		}
	}
}
