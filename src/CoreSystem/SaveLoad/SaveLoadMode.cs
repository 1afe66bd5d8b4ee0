/*
 * Runs the save/load screen as a modal, along with quick save, quick load and a temporary store
 * and restore. OnShow records the mode in a static field, then finds or creates the screen and
 * makes it the active modal. OnOpen fills the ten slot labels from the headers and unlocks input.
 * A slot button maps its position on screen to a save slot through the saved page, then saves or
 * loads, asking first when the slot has a file and the confirm option is on. Loading resumes from
 * the saved node when one was recorded, and from the saved scene otherwise.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
	/// <summary>
	/// <para>セーブ/ロード画面とクイックセーブ、一時保存(Stor/Restor)。</para>
	/// <para>SaveLoadMode.OnShow(SaveLoadControl.ModeType.Save) で開き、枠を選ぶと書き込むか読み込んで閉じる。</para>
	/// <para>読み込むと保存したノード(ノードがなければシーン)から再開する。</para>
	/// <para>部品: CoreSystem/SaveLoad/Panel/{Title,Slot1..Slot10,PagePrev,PageNext,Close}</para>
	/// </summary>
	[RequireComponent(typeof(GraphicRaycaster))]
	public class SaveLoadMode : ControlBase
	{
		/// <summary>
		/// Quick save uses slot 0 and the temporary store uses slot 120. Both are passed to
		/// GameDatas as they are, without the page mapping.
		/// </summary>
		const	int		QUICK_SLOT = 0;		// クイックセーブの枠
		const	int		STOR_SLOT = 120;	// 一時保存の枠
		const	int		SLOT_COUNT = 10;	// 画面の枠の数
		const	int		PAGE_COUNT = 11;	// ページの数 (枠 1..110、自動セーブ 99..110 を含む)

		/// <summary>
		/// Static so that OnShow can set it before the instance opens; the value carries over from
		/// one opening to the next.
		/// </summary>
		static	SaveLoadControl.ModeType	_mode = SaveLoadControl.ModeType.Save;

		GameObject	_panel;
		Text		_title;
		Text[]		_slotText;

		/// 画面を開く
		public	static	void	OnShow(SaveLoadControl.ModeType mode)
		{
			SaveLoadMode sl = CoreScreenParts.FindOrCreate<SaveLoadMode>("SaveLoad");
			_mode = mode;
			CDebug.Logx(CDEnum.CORE, "SaveLoadMode.OnShow({0})", mode);
			CoreModalControl.Instance.addModal(sl.gameObject);
			CoreModalControl.Instance.ActiveModal(sl.gameObject);
		}

		/// クイックロードできるか
		public	bool	IsQuickLoadCall
		{
			// True only when the quick slot has a file.
			get { return GameDatas.Instance.CheckUserDatas(QUICK_SLOT); }
		}

		/// クイックセーブ。unlock なら終わった後に入力を開放する
		public	void	QuickSaveCall(bool unlock)
		{
			GameDatas.Instance.SaveUserDatasCall(QUICK_SLOT, "");
			if (unlock)
			{
				OnUnlockInput();
			}
		}

		public	void	QuickLoadCall()
		{
			LoadGame(QUICK_SLOT);
		}

		/// 今の状態を一時保存する
		public	void	UserStorCall()
		{
			// Unlike QuickSaveCall, this always releases input afterwards.
			GameDatas.Instance.SaveUserDatasCall(STOR_SLOT, "");
			OnUnlockInput();
		}

		/// 一時保存した状態に戻す
		public	void	UserRestorLoadCall()
		{
			LoadGame(STOR_SLOT);
		}

		//---------------------------------------------------------------------------
		void	Awake()
		{
			_panel = CoreScreenParts.Child(transform, "Panel");
			_title = CoreScreenParts.Text(_panel.transform, "Title");
			_slotText = new Text[SLOT_COUNT];
			for (int i = 0; i < SLOT_COUNT; i++)
			{
				int n = i + 1;
				// n is copied on each pass so that each button's lambda captures its own 1-based
				// position rather than the loop variable.
				Button bt = CoreScreenParts.Button(_panel.transform, "Slot" + n, "", () => OnSlot(n));
				_slotText[i] = bt.transform.Find("Text").GetComponent<Text>();
			}
			CoreScreenParts.Button(_panel.transform, "PagePrev", "<", () => OnPage(-1));
			CoreScreenParts.Button(_panel.transform, "PageNext", ">", () => OnPage(1));
			CoreScreenParts.Button(_panel.transform, "Close", TextResource.Get("system_saveload", "close"), OnCloseButton);
			// The panel starts hidden and appears only through OnOpen after OnShow.
			_panel.SetActive(false);
			IsShow = false;
		}

		//---------------------------------------------------------------------------
		public	override	IEnumerator	OnOpen()
		{
			// If the screen is already shown, it only releases input again and skips the redraw.
			if (IsShow)
			{
				OnUnlockInput();
				yield break;
			}
			// The title uses the "save" or "load" text from system_saveload, chosen by the mode
			// OnShow recorded.
			_title.text = TextResource.Get("system_saveload", _mode == SaveLoadControl.ModeType.Save ? "save" : "load");
			UpdateDraw();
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
			OnCloseButton();
		}

		//---------------------------------------------------------------------------
		void	UpdateDraw()
		{
			for (int i = 0; i < SLOT_COUNT; i++)
			{
				// Screen positions 1 to 10 become real slot numbers through the saved page, so the
				// labels follow the current page.
				int slot = SlotNumber(i + 1);
				GameDataSaveSetHeader head = GameDatas.Instance.GetUserDatasHeader(slot);
				string label = head != null ? head.saveName : TextResource.Get("system_saveload", "nodata");
				// The slot number gets two digits; for example, an empty slot 7 reads "No.07"
				// followed by the nodata text.
				_slotText[i].text = string.Format("No.{0:00} {1}", slot, label);
			}
		}

		/// 画面の n 番目の枠のセーブ枠
		int		SlotNumber(int n)
		{
			return OptionSaveSet.Save.GetSaveNumber(n);
		}

		public	void	OnSlot(int n)
		{
			// Clicks that arrive while the screen is hidden are ignored.
			if (!IsShow)
			{
				return;
			}
			int slot = SlotNumber(n);
			bool exists = GameDatas.Instance.CheckUserDatas(slot);
			bool dialog = OptionSaveSet.Save.defaultOption.optionDialog;
			if (_mode == SaveLoadControl.ModeType.Save)
			{
				// An empty slot is saved at once. An occupied slot asks first only when the
				// confirm option is on, and a No answer does nothing.
				if (exists && dialog)
				{
					DialogControl.QueueDialog("", TextResource.Get("system_saveload", "save_dialog"), b =>
					{
						if (b)
						{
							SaveGame(slot);
						}
					}, DialogControl.Mode.YesNo);
				}
				else
				{
					SaveGame(slot);
				}
			}
			else if (exists)
			{
				// Load mode only gets here for a slot that has data; pressing an empty slot in
				// load mode does nothing.
				if (dialog)
				{
					DialogControl.QueueDialog("", TextResource.Get("system_saveload", "load_dialog"), b =>
					{
						if (b)
						{
							LoadGame(slot);
						}
					}, DialogControl.Mode.YesNo);
				}
				else
				{
					LoadGame(slot);
				}
			}
		}

		/// ページを替える (オプションの currentUserPage に残す)
		public	void	OnPage(int d)
		{
			if (!IsShow)
			{
				return;
			}
			// The page stays within 0 to 10 (PAGE_COUNT - 1), so pressing ">" on page 10 leaves it
			// at 10. The page is written to optiondata.dat on every step, so the screen reopens on
			// that page.
			OptionSaveSet.Save.currentUserPage = Mathf.Clamp(OptionSaveSet.Save.currentUserPage + d, 0, PAGE_COUNT - 1);
			OptionSaveSet.SaveData();
			UpdateDraw();
		}

		public	void	OnCloseButton()
		{
			if (!IsShow)
			{
				return;
			}
			OnlockInput();
			CoreModalControl.Instance.RestorModal(gameObject);
		}

		void	SaveGame(int slot)
		{
			// The image is passed as an empty string, so no thumbnail path is stored.
			GameDatas.Instance.SaveUserDatasCall(slot, "");
			UpdateDraw();
			OnCloseButton();
		}

		/// 読み込んで、保存したノード(ノードがなければシーン)から再開する
		void	LoadGame(int slot)
		{
			// Quick load and restore also come through here. With no file, it only releases input,
			// and the current game keeps running.
			if (!GameDatas.Instance.CheckUserDatas(slot))
			{
				OnUnlockInput();
				return;
			}
			// Input stays locked through the scene or node change that follows.
			OnlockInput();
			GameDatas.Instance.LoadUserDatas(slot);
			GameDataSaveSet set = GameDataSaveSet.Instance;
			// An empty node file means no story node was recorded, so play resumes from the saved
			// Unity scene instead.
			if (!string.IsNullOrEmpty(set.rootManagerSaveSet.file))
			{
				CoreModalControl.Instance.RestorModalGoToNode(set.rootManagerSaveSet.currentNode.index, set.rootManagerSaveSet.file);
			}
			else
			{
				CoreModalControl.Instance.RestorModalGoScene(set.sceneName);
			}
		}
	}
}
