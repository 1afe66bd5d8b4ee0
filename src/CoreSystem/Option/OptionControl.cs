using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
	/// <summary>
	/// <para>オプション画面。OptionControl.OnShow() で開き、決定で OptionSaveSet に保存して閉じる。取消は捨てて閉じる。</para>
	/// <para>部品: CoreSystem/Option/Panel/{Title,SystemTab,BattleTab,System/..,Battle/..,Apply,Cancel}</para>
	/// <para>数値は (名前)/Down,(名前)/Up で増減し (名前)/Value に表示する。</para>
	/// </summary>
	[RequireComponent(typeof(GraphicRaycaster))]
	public class OptionControl : ControlBase
	{
		static	bool	_battlePage = false;

		OptionDataSet	_edit;
		GameObject		_panel;
		GameObject		_system;
		GameObject		_battle;
		readonly	List<Action>	_draw = new List<Action>();

		public	static	void	OnShow()
		{
			OnShow(false);
		}

		/// 画面を開く。battle なら戦闘のページから
		public	static	void	OnShow(bool battle)
		{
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
			AddToggle(_system.transform, "optionDialog", () => _edit.defaultOption.optionDialog, b => _edit.defaultOption.optionDialog = b);

			_battle = CoreScreenParts.Child(_panel.transform, "Battle");
			AddToggle(_battle.transform, "auto", () => _edit.battleOption.auto, b => _edit.battleOption.auto = b);
			AddToggle(_battle.transform, "click", () => _edit.battleOption.click, b => _edit.battleOption.click = b);
			AddToggle(_battle.transform, "particle", () => _edit.battleOption.particle, b => _edit.battleOption.particle = b);
			AddToggle(_battle.transform, "viewCutin", () => _edit.battleOption.viewCutin, b => _edit.battleOption.viewCutin = b);
			AddToggle(_battle.transform, "viewPlate", () => _edit.battleOption.viewPlate, b => _edit.battleOption.viewPlate = b);
			AddToggle(_battle.transform, "display", () => _edit.battleOption.display, b => _edit.battleOption.display = b);
			AddValue(_battle.transform, "waitTime", 0f, 2f, 0.25f, () => _edit.battleOption.waitTime, v => _edit.battleOption.waitTime = v);
			AddValue(_battle.transform, "clickWait", 0f, 2f, 0.25f, () => _edit.battleOption.clickWait, v => _edit.battleOption.clickWait = v);
			AddValue(_battle.transform, "tooltip", 0f, 2f, 0.25f, () => _edit.battleOption.tooltip, v => _edit.battleOption.tooltip = v);
			AddValue(_battle.transform, "script", 0f, 2f, 1f, () => _edit.battleOption.script, v => _edit.battleOption.script = (int)v);

			CoreScreenParts.Button(_panel.transform, "Apply", TextResource.Get("system_option", "apply"), OnApply);
			CoreScreenParts.Button(_panel.transform, "Cancel", TextResource.Get("system_option", "cancel"), OnCancel);
			_panel.SetActive(false);
			IsShow = false;
		}

		/// オン/オフの項目
		void	AddToggle(Transform parent, string key, Func<bool> get, Action<bool> set)
		{
			Toggle tg = CoreScreenParts.Toggle(parent, key, TextResource.Get("system_option", key));
			tg.onValueChanged.AddListener(b =>
			{
				if (_edit != null)
				{
					set(b);
				}
			});
			_draw.Add(() => tg.isOn = get());
		}

		/// 数値の項目 (min..max を step ずつ)
		void	AddValue(Transform parent, string key, float min, float max, float step, Func<float> get, Action<float> set)
		{
			GameObject go = CoreScreenParts.Child(parent, key);
			CoreScreenParts.Text(go.transform, "Label").text = TextResource.Get("system_option", key);
			Text value = CoreScreenParts.Text(go.transform, "Value");
			Action draw = () => value.text = get().ToString("0.##");
			CoreScreenParts.Button(go.transform, "Down", "-", () =>
			{
				set(Mathf.Max(min, get() - step));
				draw();
			});
			CoreScreenParts.Button(go.transform, "Up", "+", () =>
			{
				set(Mathf.Min(max, get() + step));
				draw();
			});
			_draw.Add(draw);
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
			if (IsShow)
			{
				OnUnlockInput();
				yield break;
			}
			// 決定するまでは写しを変える
			_edit = BinaryLoad.JsonToObject<OptionDataSet>(BinaryLoad.ObjectToJson(OptionSaveSet.Save, false));
			foreach (Action draw in _draw)
			{
				draw();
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
			_edit = null;
			yield break;
		}

		public	override	void	OnKeyUpdate()
		{
		}

		public	override	void	OnRightClick()
		{
			OnCancel();
		}

		//---------------------------------------------------------------------------
		/// 決定 : 保存して閉じる
		public	void	OnApply()
		{
			if (!IsShow || _edit == null)
			{
				return;
			}
			OptionSaveSet.SetData(_edit);
			CDebug.Logx(CDEnum.CORE, "OptionControl.OnApply {0}", _edit.battleOption);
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
			OnlockInput();
			CoreModalControl.Instance.RestorModal(gameObject);
		}
	}
}
