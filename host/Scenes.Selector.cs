// The debug start BattleSelector: BattleSelecter on "SelectorCanvas" (found by that name by its selectors), the
// party's places, the member, equipment and enemy dropdowns, the difficulty, berserk and time sliders, the
// items and the start button; it preloads BattleScene and lets it in once a party and an enemy are chosen.
using System.Collections.Generic;
using BattleSystem.GEARSofDRAGOON3;
using CoreSystem.Expander;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		static partial void RegisterSelector()
		{
			Add("BattleSelector", Selector);
		}

		/// BattleSelector: the party's places (PlayerSelectCurrent with the place's buttonIndex), the member dropdown
		/// (UnitSelector), six equipment dropdowns (EquipsSelector, one a category) with their prefix and socket
		/// fields, the enemy dropdown (DivisionSelecter), the sliders, the items and "StartButton" (BattleStart).
		static void Selector()
		{
			// its GameStarter holds no dummy data: BattleSelecter builds the party it is given (CreateTestData)
			DummyData(null);
			BattleSelecter s = Canvas<BattleSelecter>("SelectorCanvas");
			Transform c = s.transform;
			s.frontCanvas = GameObject.Find("CoreSystem/FrontView");
			s.PlayerSelectorButton = Objects<Image>(c, "party/Place{0}", 5).ConvertAll(i => i.gameObject);
			Click(s, "party/Place{0}", 5, s.PlayerSelectCurrent);

			Dropdown member = Child<Dropdown>(c, "playerSelectorDropdown");
			UnitSelector units = member.gameObject.AddComponent<UnitSelector>();
			units.battleStarter = s;
			member.onValueChanged.AddListener(units.OnValueChanged);
			s.playerSelectorDropdown = member.gameObject;

			// the equipment of the place chosen: a dropdown for each category, with its prefix and socket fields
			s.equipsSelectorDropdown = new List<GameObject>();
			s.equipsPrefixInput = new List<EquipsInputField>();
			s.equipsSocketInput = new List<EquipsInputField>();
			s.equipsTextList = new List<TextMeshProUGUI>();
			s.equipsIconList = new List<Image>();
			for (int i = 0; i < 6; i++)
			{
				EquipsSelector eq = Child<EquipsSelector>(c, "equips/Equip" + i);
				eq.gameObject.AddComponent<Dropdown>().onValueChanged.AddListener(eq.OnValueChanged);
				eq.battleStarter = s;
				eq.location = i;
				eq.category = DataSetDef.STR_UNITDATASET_CATEGORY_EQUIP[i + 1];
				s.equipsSelectorDropdown.Add(eq.gameObject);
				foreach (string f in new[] { "prefix", "socket" })
				{
					EquipsInputField input = Child<EquipsInputField>(eq.transform, f);
					input.gameObject.AddComponent<TMP_InputField>();
					input.starter = s;
					input.selector = eq;
					(f == "prefix" ? s.equipsPrefixInput : s.equipsSocketInput).Add(input);
				}
				s.equipsTextList.Add(Child<TextMeshProUGUI>(eq.transform, "text"));
				s.equipsIconList.Add(Child<Image>(eq.transform, "icon"));
			}

			// the enemy party: the difficulty's parties, and the text of each member of the one chosen
			s.enemy = Child<Dropdown>(c, "enemy");
			DivisionSelecter enemies = s.enemy.gameObject.AddComponent<DivisionSelecter>();
			enemies.battleStarter = s;
			enemies.diviText = Objects<TextMeshProUGUI>(s.enemy.transform, "member{0}", 5);
			s.enemy.onValueChanged.AddListener(enemies.OnValueChanged);

			s.difficulty = Child<Slider>(c, "difficulty");
			s.difficulty.maxValue = 4;
			s.difficulty.onValueChanged.AddListener(v => s.OnChangeDifficulty());
			s.berserk = Child<Slider>(c, "berserk");
			s.berserk.maxValue = 9;
			s.berserk.onValueChanged.AddListener(v => s.OnChangeBerserk());
			s.time = Child<Slider>(c, "time");
			s.time.onValueChanged.AddListener(v => s.OnChangTime());

			s.useItemSetter = Child<Dropdown>(c, "useItem");
			s.useItemSetter.onValueChanged.AddListener(v => s.SelectUseItems());
			Click(s, "useItem/add", s.AddItems);
			Click(s, "useItem/sub", s.SubItems);
			s.add = Child<Button>(c, "useItem/add");
			s.sub = Child<Button>(c, "useItem/sub");
			Click(s, "StartButton", s.BattleStart);
			s.StartButton = Child<Button>(c, "StartButton");
		}
	}
}
