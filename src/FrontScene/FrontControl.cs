/*
 * Drives the home screen within the modal scene flow. OnOpen mounts the shared asset bundles, then
 * refreshes the mission panel, the dungeon button and the story synopsis. Only on the first open
 * does it play the opening motion, set up the bottom menu and warn when held items exceed
 * capacity. The To* button handlers record a static destination mode, release the modal lock and
 * hand off to another scene or quest node. Awake and OnClose choose the front view's texture from
 * the bottom menu's current and next modes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Video;
using TMPro;
using DG.Tweening;
using CoreSystem;
using CoreSystem.Expander;

namespace FrontScene
{
	public class FrontControl : ControlBase, IModalStartDelay
	{
		/// <summary>
		/// _menuMode serializes these values by number, so inserting or reordering members changes
		/// what existing scene data refers to.
		/// </summary>
		public enum MenuMode
		{
			home,
			order,
			unit,
			stone,
			shop,
			data,
			none,
			map,
			camp,
			itemuse,
			survive,
			atelier,
			rest
		}
		[SerializeField, SetComponent("SceneBottomCanvas")]
		private SceneBottomMenuHandler _SceneBottomMenuHandler = default;
		[SerializeField] private SceneBottomSystemMenuHandler _SceneBottomSystemMenuHandler = default;
		public static MenuMode menuMode;
		/// <summary>
		/// This is the static destination set by the To* handlers; OnClose branches on
		/// SceneBottomMenuHandler.nextMode, which is a separate field.
		/// </summary>
		public static MenuMode nextMode;
		[SerializeField] protected MenuMode _menuMode;

		[SerializeField] private OrderScene.OrderInfoFrontHandler _OrderInfoFrontHandler = default;
		[SerializeField] private TextMeshProUGUI _synopsisText = default;
		[SerializeField] private ButtonExpander _dungeonbutton = default;

		[SerializeField] private FrontImageObject _frontImageObject = default;
		
		private void Awake()
		{
			// Order, shop, survive and atelier use texture 1; home and every other mode use
			// texture 0.
			switch(SceneBottomMenuHandler.menuMode)
			{
				case SceneBottomMenuHandler.MenuMode.home:
					_FrontView.SetTexture(0);
					break;
				case SceneBottomMenuHandler.MenuMode.order:
				case SceneBottomMenuHandler.MenuMode.shop:
				case SceneBottomMenuHandler.MenuMode.survive:
				case SceneBottomMenuHandler.MenuMode.atelier:
					_FrontView.SetTexture(1);
					break;
				default:
					_FrontView.SetTexture(0);
					break;
			}
		}

		private void Start()
		{
			CoreModalControl.Instance.ActiveModal(gameObject);

		}

		private void Update()
		{
		}

		public override IEnumerator OnOpen()
		{
			// Each bundle is mounted only after the previous one finishes, and all four are in
			// place before the calls below read text or images.
			yield return CoreSystem.AssetLoad.AssetBundleMount("commonresource");
			yield return CoreSystem.AssetLoad.AssetBundleMount("faces");
			yield return CoreSystem.AssetLoad.AssetBundleMount("helpimage");
			yield return CoreSystem.AssetLoad.AssetBundleMount("missionimage");
			_SceneBottomSystemMenuHandler.UpdateSetData();
			OnDoneCheck();   //main
			OnMapCheck();
			_synopsisText.text = TextResource.Get("scene_synopsis",UserDataSet.Save.gameData.storyLog,false);
			
			// IsShow stays true while the screen is open, so reopening it only restores input. The
			// setup in the else branch runs once per close and open cycle.
			if (IsShow)
			{
				OnUnlockInput();
			}
			else
			{
				IsShow = true;
				SceneBottomMenuHandler.buttonMode = 0;
				_SceneBottomMenuHandler.UpdateBottomMenu();
				
				FunctionSet.Instance.gameloop.OnOpenCheck();
				
				if (_FrontView != null)
				{
					yield return _FrontView.OpenMotion();
				}
				OnUnlockInputFirst();
				
				InformationCutinControl.Instance.SetDialogId(10);

				//itemキャパシティ警告
				int[] item = FunctionSets.ItemsJunctionFunction.Instance.GetItemCount(0);
				// A first count greater than the second opens the inventory box with argument 0;
				// for example, counts of 105 and 100 open it.
				if (item[0] > item[1])
				{
					InventScene.InventBoxControl.OnShow(0);
				}
			}
			// This runs on both paths, so the bottom menu's mode reads home once this screen has
			// opened.
			SceneBottomMenuHandler.menuMode = SceneBottomMenuHandler.MenuMode.home;
		}

		public override IEnumerator OnClose()
		{
			IsShow = false;
			OnlockInput();
			if (_FrontView != null)
			{
				// Home, and any mode not listed, closes with no motion; the listed modes set the
				// texture and play the close motion.
				switch(SceneBottomMenuHandler.nextMode)
				{
					case SceneBottomMenuHandler.MenuMode.home:
						break;
					case SceneBottomMenuHandler.MenuMode.order:
					case SceneBottomMenuHandler.MenuMode.shop:
					case SceneBottomMenuHandler.MenuMode.survive:
					case SceneBottomMenuHandler.MenuMode.atelier:
						_FrontView.SetTexture(1);
						yield return _FrontView.CloseMotion(0.2f, 0);
						break;
					case SceneBottomMenuHandler.MenuMode.map:
					case SceneBottomMenuHandler.MenuMode.rest:
						_FrontView.SetTexture(0);
						yield return _FrontView.CloseMotion(0.2f, 0);
						break;
				}
			}
		}
		
		public override void OnKeyUpdate()
		{
			
		}

		public override void OnRightClick()
		{

		}
		public void OnDoneCheck()
		{
			// A non-empty quest string means a mission is in progress, and its saved data is
			// loaded into a fresh MissionsData for the order panel.
			if (!UserDataSet.Save.gameData.quest.Equals(""))
			{
				FunctionSets.MissionsData mon = new FunctionSets.MissionsData();
				FunctionSets.MissionJunctionFunction mjf = new FunctionSets.MissionJunctionFunction();
				mon = mjf.GetData(mon, UserDataSet.Save.gameData.questData, false);
				_OrderInfoFrontHandler.ViewData(mon);
				_OrderInfoFrontHandler.gameObject.SetActive(true);
			}
			else
			{
				_OrderInfoFrontHandler.gameObject.SetActive(false);
			}
		}

		public void OnUserRestor(ButtonEventData ev)
		{
			// Only a Yes answer resets the mission; the order panel is then refreshed through
			// OnDoneCheck.
			DialogControl.QueueDialog("", TextResource.Get("scene_map2", "dialog_restor", false), b =>
			{
				if (b)
				{
					FunctionSets.MissionJunctionFunction mjf = new FunctionSets.MissionJunctionFunction();
					mjf.ResetMission();
					OnDoneCheck();
				}
			}, DialogControl.Mode.YesNo, false); 
		}

		public void OnMapCheck()
		{
			// The dungeon button follows the same non-empty quest test as OnDoneCheck, so the
			// button and the order panel appear together.
			if (!UserDataSet.Save.gameData.quest.Equals(""))
			{
				_dungeonbutton.interactable = true;
				_dungeonbutton.SetActiveCheck(true);
			}
			else
			{
				_dungeonbutton.interactable = false;
				_dungeonbutton.SetActiveCheck(false);
			}
		}
		public void OnDone(ButtonEventData e)
		{
			CoreModalControl.Instance.RestorModalGoNode(UserDataSet.Save.gameData.questData.ident);
		}

		/// <summary>
		/// Static so that other screens can call it; the modal lock is released before the scene
		/// change is requested.
		/// </summary>
		public static void ReturnHome()
		{
			nextMode       = FrontControl.MenuMode.home;
			CoreModalControl.Instance.SetLock(false);
			CoreModalControl.Instance.RestorModalGoScene("FrontScene");

		}
	
		public void ToDungeon(ButtonEventData e)
		{
			nextMode = FrontControl.MenuMode.map;
			// When GameStarter.dummydataFirst is set, MapScene2 is opened directly. Otherwise the
			// saved quest's node is restored, as in OnDone.
			if (GameStarter.dummydataFirst)
			{
				CoreModalControl.Instance.SetLock(false);
				CoreModalControl.Instance.RestorModalGoScene("MapScene2");
			}
			else
			{
				CoreModalControl.Instance.SetLock(false);
				CoreModalControl.Instance.RestorModalGoNode(UserDataSet.Save.gameData.questData.ident);
			}
		}
		public void ToInvent(ButtonEventData e)
		{
			CoreModalControl.Instance.SetLock(false);
			// Opens the inventory over this screen with argument 0, without setting nextMode or
			// changing scene.
			InventScene.InventControl.OnShow(0);
		}
		public void ToHome(ButtonEventData e)
		{
			nextMode = FrontControl.MenuMode.home;
			CoreModalControl.Instance.SetLock(false);

			FrontControl.ReturnHome();
		}
			
		public void ToOrder(ButtonEventData e)
		{
			nextMode = FrontControl.MenuMode.order;
			CoreModalControl.Instance.SetLock(false);

			CoreModalControl.Instance.RestorModalGoScene("OrderScene");
		}
		public void ToShop(ButtonEventData e)
		{
			nextMode = FrontControl.MenuMode.shop;
			CoreModalControl.Instance.SetLock(false);

			CoreModalControl.Instance.RestorModalGoScene("ShopScene");
		}
		
		public void ToSurvive(ButtonEventData e)
		{
			nextMode = FrontControl.MenuMode.survive;
			CoreModalControl.Instance.SetLock(false);
			CoreModalControl.Instance.RestorModalGoScene("SurviveScene");
		}
		public void ToAtelier(ButtonEventData e)
		{
			nextMode = FrontControl.MenuMode.atelier;
			CoreModalControl.Instance.SetLock(false);
			CoreModalControl.Instance.RestorModalGoScene("AtelierScene");
		}
		
		public void ToRest(ButtonEventData e)
		{
			nextMode = FrontControl.MenuMode.rest;
			CoreModalControl.Instance.SetLock(false);

			CoreModalControl.Instance.RestorModalGoScene("RestScene");
		}
		
	}
}
