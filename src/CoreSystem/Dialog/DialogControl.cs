/*
 * Queues confirmation dialogs in static state and shows them one at a time through
 * CoreModalControl. QueueDialog stores a request and makes sure a DialogControl object exists.
 * Update waits until the modal controller is idle, then dequeues the next request and opens this
 * object as a modal. A button or right click goes to Close, which records the answer and asks the
 * modal controller to restore the previous screen. OnClose then moves the request to _closed, and
 * a later idle Update hands the answer to its callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CoreSystem
{
	/// <summary>
	/// <para>はい/いいえ(確認)ダイアログ  DialogControl.cs</para>
	/// <para>DialogControl.QueueDialog(title, text, callback, Mode.YesNo) で順に表示し、</para>
	/// <para>閉じて元の画面に戻ってから callback(はいなら true) を呼ぶ。</para>
	/// <para>部品: CoreSystem/Dialog/Panel/{Title,Text,Yes,No,OK}</para>
	/// </summary>
	[RequireComponent(typeof(GraphicRaycaster))]
	public class DialogControl : ControlBase
	{
		public enum Mode
		{
			YesNo,		// はい/いいえ
			Check,		// 確認(OKのみ)
		}

		class DialogData
		{
			public	string				title;
			public	string				text;
			public	UnityAction<bool>	callback;
			public	Mode				mode;
			public	bool				selectNo;
		}

		/// <summary>
		/// Shared by every instance and cleared in OnDestroy.
		/// </summary>
		static	readonly	Queue<DialogData>	_queue = new Queue<DialogData>();
		static	DialogData	_current = null;	// 表示中
		static	DialogData	_closed = null;		// 閉じた、コールバック待ち
		/// <summary>
		/// Answer of the last closed dialog: reset to false when a dialog opens, set in Close, and
		/// read when the callback runs.
		/// </summary>
		static	bool		_result = false;
		/// <summary>
		/// Keeps QuitDialog from queuing a second quit prompt while one is pending. It is cleared
		/// by that prompt's callback for either answer, and by OnDestroy.
		/// </summary>
		static	bool		_quitQueued = false;
		/// <summary>
		/// Set by Close so that a second click before the modal finishes closing is ignored; reset
		/// when the next dialog opens.
		/// </summary>
		bool		_closing = false;

		GameObject	_panel;
		Text		_title;
		Text		_text;
		Button		_yes;
		Button		_no;
		Button		_ok;

		/// ダイアログの表示中か(待ちがあるか)
		public	static	bool	isDialog
		{
			// Stays true until the callback of the last dialog has run, so code waiting on it also
			// waits out the return to the previous screen.
			get { return _queue.Count > 0 || _current != null || _closed != null; }
		}

		//---------------------------------------------------------------------------
		/// <summary>
		/// ダイアログを積む。selectNo は最初に「いいえ」を選択しておく。
		/// </summary>
		public	static	void	QueueDialog(string title, string text, UnityAction<bool> callback, Mode mode, bool selectNo = false)
		{
			DialogData d = new DialogData();
			d.title = title;
			d.text = text;
			d.callback = callback;
			d.mode = mode;
			d.selectNo = selectNo;
			_queue.Enqueue(d);
			CDebug.Logx(CDEnum.CORE, "DialogControl.QueueDialog({0},{1},{2}) = {3}", title, text, mode, _queue.Count);
			// 表示する画面を用意しておく
			CoreScreenParts.FindOrCreate<DialogControl>("Dialog");
		}

		/// ゲーム終了の確認
		public	static	void	QuitDialog()
		{
			if (_quitQueued)
			{
				return;
			}
			_quitQueued = true;
			// Uses an empty title and a text from the resources, and starts with No selected.
			QueueDialog("", TextResource.Get("system_dialog", "quit_text"), b =>
			{
				_quitQueued = false;
				if (b)
				{
					CDebug.Logx(CDEnum.CORE, "DialogControl.Quit");
					Application.Quit();
				}
			}, Mode.YesNo, true);
		}

		//---------------------------------------------------------------------------
		void	Awake()
		{
			_panel = CoreScreenParts.Child(transform, "Panel");
			_title = CoreScreenParts.Text(_panel.transform, "Title");
			_text = CoreScreenParts.Text(_panel.transform, "Text");
			_yes = CoreScreenParts.Button(_panel.transform, "Yes", TextResource.Get("system_dialog", "yes"), OnYes);
			_no = CoreScreenParts.Button(_panel.transform, "No", TextResource.Get("system_dialog", "no"), OnNo);
			// OK shares OnYes, so a Check dialog reports true.
			_ok = CoreScreenParts.Button(_panel.transform, "OK", TextResource.Get("system_dialog", "ok"), OnYes);
			// The panel starts hidden; OnOpen shows it.
			_panel.SetActive(false);
			IsShow = false;
		}

		/// シーンと共に消える時は、そのシーンのダイアログを捨てる
		void	OnDestroy()
		{
			_queue.Clear();
			_current = null;
			_closed = null;
			_quitQueued = false;
		}

		void	Update()
		{
			CoreModalControl mc = CoreModalControl.Instance;
			// In any of these cases Update does nothing, so no dialog opens and no callback runs
			// while the modal controller is busy.
			if (mc == null || !mc.IsStandby || mc.modalCue.Length > 0)
			{
				return;
			}
			// Callbacks come before opening the next dialog. With two dialogs queued, the first
			// one's callback runs on one Update and the second dialog opens on a later one.
			if (_closed != null)
			{
				// 元の画面に戻ってから結果を返す
				DialogData d = _closed;
				// Cleared before the call so the callback runs once, even if it throws or queues
				// another dialog.
				_closed = null;
				CDebug.Logx(CDEnum.CORE, "DialogControl.Callback({0}) = {1}", d.text, _result);
				if (d.callback != null)
				{
					d.callback(_result);
				}
			}
			else if (_current == null && _queue.Count > 0)
			{
				_current = _queue.Dequeue();
				mc.addModal(gameObject);
				mc.ActiveModal(gameObject);
			}
		}

		//---------------------------------------------------------------------------
		public	override	IEnumerator	OnOpen()
		{
			// When already showing, input is only unlocked again and the fields are left as they
			// are.
			if (IsShow)
			{
				OnUnlockInput();
				yield break;
			}
			_title.text = _current.title;
			_text.text = _current.text;
			_yes.gameObject.SetActive(_current.mode == Mode.YesNo);
			_no.gameObject.SetActive(_current.mode == Mode.YesNo);
			_ok.gameObject.SetActive(_current.mode == Mode.Check);
			_panel.SetActive(true);
			IsShow = true;
			_closing = false;
			// The answer stays false until a button sets it.
			_result = false;
			if (_current.selectNo)
			{
				CoreModalControl.Instance.SetLock(true, _no.gameObject);
			}
			else
			{
				OnUnlockInputFirst();
			}
		}

		public	override	IEnumerator	OnClose()
		{
			IsShow = false;
			OnlockInput();
			_panel.SetActive(false);
			// Hands the finished request to Update, which calls its callback only once the modal
			// controller is idle again.
			_closed = _current;
			_current = null;
			yield break;
		}

		public	override	void	OnKeyUpdate()
		{
		}

		public	override	void	OnRightClick()
		{
			// Check dialogs show only OK, so a right click confirms them. In YesNo mode, or when
			// nothing is shown, it answers No.
			if (_current != null && _current.mode == Mode.Check)
			{
				OnYes();
			}
			else
			{
				OnNo();
			}
		}

		//---------------------------------------------------------------------------
		public	void	OnYes()
		{
			Close(true);
		}

		public	void	OnNo()
		{
			Close(false);
		}

		void	Close(bool b)
		{
			// Ignored unless a dialog is showing and not already closing, so double clicks or
			// right clicks while closing still report only one answer.
			if (!IsShow || _current == null || _closing)
			{
				return;
			}
			_closing = true;
			_result = b;
			OnlockInput();
			CoreModalControl.Instance.RestorModal(gameObject);
		}
	}
}
