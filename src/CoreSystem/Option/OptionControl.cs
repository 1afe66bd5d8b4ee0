/*
 * Builds an options screen in which each item registers two closures. A draw closure copies a
 * value from the saved options into its selector. An apply closure copies the selector's value
 * into an options object. Opening runs every draw against OptionSaveSet.Save, so only the
 * selectors change while the screen is open. Apply runs every apply on a copy of the saved options
 * and stores it with SetData; Cancel just closes. The screen is shown as a modal through
 * CoreModalControl. The static _battlePage carries the requested tab from OnShow to OnOpen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem.Expander;

namespace CoreSystem
{
	/// <summary>
	/// <para>オプション画面。OptionControl.OnShow() で開き、決定で OptionSaveSet に保存して閉じる。取消は捨てて閉じる。</para>
	/// <para>部品: CoreSystem/Option/Panel/{Title,SystemTab,BattleTab,System/..,Battle/..,Apply,Cancel}</para>
	/// <para>項目はセレクター: SidesSelector (button0:オフ button1:オン、script は button0..2)、SliderSelector (数値)。</para>
	/// </summary>
	[RequireComponent(typeof(GraphicRaycaster))]
	public class OptionControl : ControlBase
	{
		/// <summary>
		/// Static so that OnShow can set it before the instance's OnOpen runs; SetPage keeps it in
		/// step with the visible tab.
		/// </summary>
		static	bool	_battlePage = false;

		/// <summary>
		/// Each selector is found by its path under this object; its GameObject name is also the
		/// text key for its label in AddSides and AddSlider.
		/// </summary>
		[SerializeField, SetComponent("Panel/System/fullScreen")]	SidesSelector	_fullScreen;
		[SerializeField, SetComponent("Panel/System/optionDialog")]	SidesSelector	_optionDialog;
		[SerializeField, SetComponent("Panel/Battle/auto")]			SidesSelector	_auto;
		[SerializeField, SetComponent("Panel/Battle/click")]		SidesSelector	_click;
		[SerializeField, SetComponent("Panel/Battle/particle")]		SidesSelector	_particle;
		[SerializeField, SetComponent("Panel/Battle/viewCutin")]	SidesSelector	_viewCutin;
		[SerializeField, SetComponent("Panel/Battle/viewPlate")]	SidesSelector	_viewPlate;
		[SerializeField, SetComponent("Panel/Battle/display")]		SidesSelector	_display;
		[SerializeField, SetComponent("Panel/Battle/script")]		SidesSelector	_script;
		[SerializeField, SetComponent("Panel/Battle/waitTime")]		SliderSelector	_waitTime;
		[SerializeField, SetComponent("Panel/Battle/clickWait")]	SliderSelector	_clickWait;
		[SerializeField, SetComponent("Panel/Battle/tooltip")]		SliderSelector	_tooltip;

		GameObject		_panel;
		GameObject		_system;
		GameObject		_battle;
		/// <summary>
		/// Filled once in Awake with one entry per item in each list, in the order of the AddSides
		/// and AddSlider calls.
		/// </summary>
		readonly	List<Action<OptionDataSet>>	_draw = new List<Action<OptionDataSet>>();
		readonly	List<Action<OptionDataSet>>	_apply = new List<Action<OptionDataSet>>();

		public	static	void	OnShow()
		{
			OnShow(false);
		}

		/// 画面を開く。battle なら戦闘のページから
		public	static	void	OnShow(bool battle)
		{
			// Finds or creates the screen named Option, sets the starting tab, then registers and
			// activates it as a modal.
			OptionControl oc = CoreScreenParts.FindOrCreate<OptionControl>("Option");
			_battlePage = battle;
			CDebug.Logx(CDEnum.CORE, "OptionControl.OnShow({0})", battle);
			CoreModalControl.Instance.addModal(oc.gameObject);
			CoreModalControl.Instance.ActiveModal(oc.gameObject);
		}

		//---------------------------------------------------------------------------
		void	Awake()
		{
			_panel = CoreScreenParts.Child(transform, "Panel");
			CoreScreenParts.Text(_panel.transform, "Title").text = TextResource.Get("system_option", "title");
			CoreScreenParts.Button(_panel.transform, "SystemTab", TextResource.Get("system_option", "system"), () => SetPage(false));
			CoreScreenParts.Button(_panel.transform, "BattleTab", TextResource.Get("system_option", "battle"), () => SetPage(true));
			_system = CoreScreenParts.Child(_panel.transform, "System");
			_battle = CoreScreenParts.Child(_panel.transform, "Battle");

			// A boolean maps to selector button 0 for off and 1 for on; on apply, any selected
			// number above 0 counts as on.
			AddSides(_fullScreen, o => o.fullScreen ? 1 : 0, (o, n) => o.fullScreen = n > 0);
			AddSides(_optionDialog, o => o.defaultOption.optionDialog ? 1 : 0, (o, n) => o.defaultOption.optionDialog = n > 0);
			AddSides(_auto, o => o.battleOption.auto ? 1 : 0, (o, n) => o.battleOption.auto = n > 0);
			AddSides(_click, o => o.battleOption.click ? 1 : 0, (o, n) => o.battleOption.click = n > 0);
			AddSides(_particle, o => o.battleOption.particle ? 1 : 0, (o, n) => o.battleOption.particle = n > 0);
			AddSides(_viewCutin, o => o.battleOption.viewCutin ? 1 : 0, (o, n) => o.battleOption.viewCutin = n > 0);
			AddSides(_viewPlate, o => o.battleOption.viewPlate ? 1 : 0, (o, n) => o.battleOption.viewPlate = n > 0);
			AddSides(_display, o => o.battleOption.display ? 1 : 0, (o, n) => o.battleOption.display = n > 0);
			// script stores the selected button number itself, so its three buttons give values 0
			// to 2.
			AddSides(_script, o => o.battleOption.script, (o, n) => o.battleOption.script = n);
			AddSlider(_waitTime, o => o.battleOption.waitTime, (o, f) => o.battleOption.waitTime = f);
			AddSlider(_clickWait, o => o.battleOption.clickWait, (o, f) => o.battleOption.clickWait = f);
			AddSlider(_tooltip, o => o.battleOption.tooltip, (o, f) => o.battleOption.tooltip = f);

			CoreScreenParts.Button(_panel.transform, "Apply", TextResource.Get("system_option", "apply"), OnApply);
			CoreScreenParts.Button(_panel.transform, "Cancel", TextResource.Get("system_option", "cancel"), OnCancel);
			// The panel stays hidden, with IsShow false, until OnOpen runs.
			_panel.SetActive(false);
			IsShow = false;
		}

		/// 択一の項目 (ボタン button0.. の番号が値)
		void	AddSides(SidesSelector sel, Func<OptionDataSet, int> get, Action<OptionDataSet, int> set)
		{
			CoreScreenParts.Text(sel.transform, "Label").text = TextResource.Get("system_option", sel.name);
			// Each lambda captures its own sel, get and set, so every draw and apply entry stays
			// bound to one item.
			_draw.Add(o => sel.SetSelect(get(o)));
			_apply.Add(o => set(o, sel.GetSelect()));
		}

		/// 数値の項目
		void	AddSlider(SliderSelector sel, Func<OptionDataSet, float> get, Action<OptionDataSet, float> set)
		{
			CoreScreenParts.Text(sel.transform, "Label").text = TextResource.Get("system_option", sel.name);
			_draw.Add(o => sel.SetSelect(get(o)));
			_apply.Add(o => set(o, sel.GetSelect()));
		}

		void	SetPage(bool battle)
		{
			_battlePage = battle;
			_system.SetActive(!battle);
			_battle.SetActive(battle);
		}

		//---------------------------------------------------------------------------
		public	override	IEnumerator	OnOpen()
		{
			// A second open while already showing only unlocks input and keeps whatever the
			// selectors hold.
			if (IsShow)
			{
				OnUnlockInput();
				yield break;
			}
			// 決定するまではセレクターだけが変わる
			foreach (Action<OptionDataSet> draw in _draw)
			{
				// Reads the saved options directly; nothing in Save changes until Apply.
				draw(OptionSaveSet.Save);
			}
			SetPage(_battlePage);
			_panel.SetActive(true);
			IsShow = true;
			OnUnlockInputFirst();
		}

		public	override	IEnumerator	OnClose()
		{
			IsShow = false;
			OnlockInput();
			_panel.SetActive(false);
			yield break;
		}

		public	override	void	OnKeyUpdate()
		{
		}

		public	override	void	OnRightClick()
		{
			// A right click behaves as Cancel and discards selector changes.
			OnCancel();
		}

		//---------------------------------------------------------------------------
		/// 決定 : 保存して閉じる
		public	void	OnApply()
		{
			// The IsShow guard makes a click after closing, or a repeated Apply, do nothing.
			if (!IsShow)
			{
				return;
			}
			// A JSON round trip copies the saved options, so the applies edit a separate object;
			// fields that have no selector keep their saved values in the copy.
			OptionDataSet edit = BinaryLoad.JsonToObject<OptionDataSet>(BinaryLoad.ObjectToJson(OptionSaveSet.Save, false));
			foreach (Action<OptionDataSet> apply in _apply)
			{
				apply(edit);
			}
			// The copy is stored only after every apply has run.
			OptionSaveSet.SetData(edit);
			CDebug.Logx(CDEnum.CORE, "OptionControl.OnApply optionDialog={0} {1}", edit.defaultOption.optionDialog, edit.battleOption);
			Close();
		}

		/// 取消 : 捨てて閉じる
		public	void	OnCancel()
		{
			if (!IsShow)
			{
				return;
			}
			Close();
		}

		void	Close()
		{
			// Locks input before handing the screen back to CoreModalControl with RestorModal.
			OnlockInput();
			CoreModalControl.Instance.RestorModal(gameObject);
		}
	}
}
