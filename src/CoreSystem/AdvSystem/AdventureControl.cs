using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem.Expander;
using CoreSystem.SoundManager;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// アドベンチャー画面 (シーン AdvViews) の制御。
	/// ノードのスターターが advDataControlUser に書いたシナリオファイルを再生し、
	/// 終わったらノードを "next" へ進める。
	/// </summary>
	public class AdventureControl : ControlBase, IModalStartDelay
	{
		[SerializeField, SetComponent("MessageWindow")]		WindowHandler		_window;
		[SerializeField, SetComponent("Stage/Sprite{0}", 10)]	MoveHandler[]		_sprites;
		[SerializeField, SetComponent("Stage/BgSprite{0}", 6)]	MoveHandler[]		_bgSprites;
		[SerializeField, SetComponent("Select/select{0}", 4)]	Button[]			_select;
		[SerializeField, SetComponent("Log")]				GameObject			_log;
		[SerializeField, SetComponent("Log/Text")]			TextMeshProUGUI		_logText;
		[SerializeField]									AdventureUiControl	_ui;

		/// 1フレームに送る文字数
		[SerializeField] int _textSpeed = 2;

		AdventureDataModel	_model;
		SaveLoadMode		_saveLoadMode;
		Coroutine			_viewTask;
		bool				_typing;
		bool				_selecting;

		AdvDataControlUser	controlData	{ get { return GameDataSaveSet.Instance.advDataControlUser; } }

		void Awake()
		{
			_saveLoadMode = GetCoreSystemComponent<SaveLoadMode>();
		}

		void Start()
		{
			CoreModalControl.Instance.ActiveModal(gameObject);
		}

		void Update()
		{
		}

		public override IEnumerator OnOpen()
		{
			// On a reopen while already shown, input is only unlocked. Setup and the listener
			// registration run once per open.
			if (IsShow)
			{
				OnUnlockInput();
				yield break;
			}
			IsShow = true;

			var cd = controlData;
			_model = new AdventureDataModel();
			_model.onView	= OnView;
			_model.onEnd	= OnEnd;
			_model.Load(cd.filename);
			if (!string.IsNullOrEmpty(cd.jumplabel))
			{
				// ファイルに無いラベルは先頭から
				if (!_model.cutdata.labels.TryGetValue(cd.jumplabel, out cd.indexNum))
				{
					CDebug.SysError("AdventureControl : {0} has no label {1}", cd.filename, cd.jumplabel);
				}
				// The label is consumed so a later open does not jump again.
				cd.jumplabel	= "";
			}
			else if (cd.isLoaded && cd.indexNum > 0)
			{
				// セーブした時に表示していたカットから
				cd.indexNum--;
			}
			CDebug.Logx(CDEnum.ADV, "AdventureControl.OnOpen {0} index = {1}/{2}", cd.filename, cd.indexNum, cd.indexMax);

			for (int i = 0; i < _select.Length; i++)
			{
				// Copying into n makes each button pass its own index, rather than the final value
				// of the loop variable.
				int n = i;
				_select[i].onClick.AddListener(() => OnSelect(n));
				_select[i].gameObject.SetActive(false);
			}
			_log.SetActive(false);

			if (_FrontView != null)
			{
				yield return _FrontView.OpenMotion();
			}
			OnUnlockInputFirst();
			// Input is unlocked before the first cut is requested.
			_model.OnNext();
		}

		public override IEnumerator OnClose()
		{
			IsShow = false;
			OnlockInput();
			// Stopping the typing coroutine keeps it from writing to a closed view.
			if (_viewTask != null)
			{
				StopCoroutine(_viewTask);
			}
			if (_FrontView != null)
			{
				yield return _FrontView.CloseMotion(0.2f, 0.0f);
			}
		}

		public override void OnKeyUpdate()
		{
		}

		public override void OnRightClick()
		{
			_ui.OnWindowHide();
		}

		/// キー・ホイール (CoreModalControl) : マウスのクリックはウィンドウとボタンが受ける
		public override void OnClick()
		{
			if (!Input.GetMouseButtonDown(0) && !Input.GetMouseButtonDown(1))
			{
				OnClick(null);
			}
		}

		/// ウィンドウのクリック : 文字送りを終える / 次のカットへ
		public void OnClick(ButtonEventData e)
		{
			if (!IsShow)
			{
				return;
			}
			// Each check consumes the click in this order. A click during typing finishes the text
			// instead of advancing, and during a choice or wait it does nothing.
			if (_ui.windowHide)
			{
				_ui.OnWindowHide();
				return;
			}
			if (_log.activeSelf)
			{
				_log.SetActive(false);
				return;
			}
			if (_typing)
			{
				_typing = false;
				return;
			}
			if (_selecting)
			{
				return;
			}
			_model.OnNext();
		}

		//---------------------------------------------------------------------------
		#region 表示

		void OnView(ViewControlDataLoad cut)
		{
			// A previous cut still typing is stopped, so two cuts never write to the window at
			// once.
			if (_viewTask != null)
			{
				StopCoroutine(_viewTask);
			}
			_typing		= true;
			_selecting	= false;
			_viewTask	= StartCoroutine(ViewCut(cut));
		}

		IEnumerator ViewCut(ViewControlDataLoad cut)
		{
			PlayAudio(cut.audio);
			DrawImages(cut);
			if (cut.wait > 0)
			{
				// While _selecting is set, a click cannot advance past the wait.
				_selecting = true;
				yield return new WaitForSeconds(cut.wait);
				_selecting = false;
			}

			ViewTextData w = cut.window;
			_window.gameObject.SetActive(cut.window_enable);
			_window.SetMark(false);
			_window.SetWindowImage(w.windowimage);
			_window.SetFaceImageEnable(w.faceimage_enable);
			if (w.faceimage_enable)
			{
				_window.SetAutoFaceImage(w);
			}
			if (cut.command == "Text")
			{
				// Only Text cuts go into the backlog, as "name：text" or just the text when there
				// is no name.
				controlData.scenarioLog.Add(string.IsNullOrEmpty(w.name) ? w.text : w.name + "：" + w.text);
			}

			yield return null;
			// This sends _textSpeed characters per frame. A 10-character line at speed 2 takes 5
			// frames. Clearing _typing ends the loop and shows the full text.
			for (int i = 0; i < w.text.Length && _typing; i += _textSpeed)
			{
				_window.SetTexts(w, i);
				yield return null;
			}
			_window.SetTexts(w, w.text.Length);
			_typing = false;

			if (cut.select_enable)
			{
				_selecting = true;
				for (int i = 0; i < _select.Length; i++)
				{
					// Buttons beyond cut.select.Count stay hidden, and choices beyond
					// _select.Length are never shown.
					bool on = i < cut.select.Count && cut.select[i].enable;
					_select[i].gameObject.SetActive(on);
					if (on)
					{
						_select[i].GetComponentInChildren<TextMeshProUGUI>().text = cut.select[i].text;
					}
				}
			}
			else
			{
				// The next-mark appears only when there is no choice to make.
				_window.SetMark(true);
			}
		}

		void DrawImages(ViewControlDataLoad cut)
		{
			for (int i = 0; i < _sprites.Length; i++)
			{
				// Every slot is updated. A slot with no entry in the cut gets a default entry that
				// carries only its id.
				_sprites[i].updateSpriteData(cut.mainimage.Find(a => a.id == i) ?? new ViewImageData { id = i }, true, false);
			}
			for (int i = 0; i < _bgSprites.Length; i++)
			{
				_bgSprites[i].updateSpriteData(cut.bgimage.Find(a => a.id == i) ?? new ViewImageData { id = i }, true, false);
			}
		}

		void PlayAudio(ViewAudioData au)
		{
			// Stopping comes before playing, so a cut can stop the old BGM and start a new one.
			if (au.bgmStop)
			{
				SoundManager5.Instance.StopBgm(0.5f);
			}
			if (!string.IsNullOrEmpty(au.bgm.file))
			{
				SoundManager5.Instance.PlayBgm(au.bgm.file);
			}
			foreach (ViewAudioData.SoundData s in au.sound.Concat(new[] { au.atoms, au.systemsound }))
			{
				if (!string.IsNullOrEmpty(s.file))
				{
					SoundManager5.Instance.PlaySystem("", s.file, 0f);
				}
			}
			if (!string.IsNullOrEmpty(au.voice.file))
			{
				StartCoroutine(PlayVoice(au.voice.file));
			}
		}

		IEnumerator PlayVoice(string file)
		{
			// The voice bundle is mounted before its clip is loaded.
			yield return AssetLoad.AssetBundleMount(file);
			SoundManager5.Instance.PlayVoice(AssetLoad.Load<AudioClip>(file), file);
		}

		/// 選択肢を選ぶ
		public void OnSelect(int n)
		{
			// This guard ignores a second press once a choice has been taken.
			if (!_selecting)
			{
				return;
			}
			_selecting = false;
			foreach (Button b in _select)
			{
				b.gameObject.SetActive(false);
			}
			_model.OnSelect(n);
		}

		/// シナリオの終わり : 見たシーンを記録してノードを進める
		void OnEnd()
		{
			CDebug.Logx(CDEnum.ADV, "AdventureControl.OnEnd {0}", _model.cutdata.fileName);
			// The scene is logged both in the save's control data (with the tag suffix) and in the
			// system data.
			controlData.SetSceneLog("S_" + controlData.filename + ";saveTagControl;");
			SystemDataSet.Save.advDataControl.SetSceneLog("S_" + controlData.filename);
			OnlockInput();
			// シーンから始めた時 (ダミーデータ) はノードが無いのでここで止まる
			if (!GameStarter.dummydataFirst)
			{
				CoreModalControl.Instance.RestorModalGoNode("next");
			}
		}

		void ShowLog()
		{
			_log.SetActive(!_log.activeSelf);
			if (_log.activeSelf)
			{
				var log = controlData.scenarioLog;
				// This shows only the last 30 entries. With 45 entries, the first 15 are skipped.
				_logText.text = string.Join("\n", log.Skip(log.Count > 30 ? log.Count - 30 : 0));
			}
		}

		#endregion

		//---------------------------------------------------------------------------
		#region システムボタン (SystemButtonHandler)

		public void OnSaveShow(ButtonEventData e)
		{
			if (controlData.LockSaveLoad)
			{
				return;
			}
			// The modal lock is released before another screen opens over this one.
			CoreModalControl.Instance.SetLock(false);
			SaveLoadMode.OnShow(SaveLoadControl.ModeType.Save);
		}

		public void OnLoadShow(ButtonEventData e)
		{
			if (controlData.LockSaveLoad)
			{
				return;
			}
			CoreModalControl.Instance.SetLock(false);
			SaveLoadMode.OnShow(SaveLoadControl.ModeType.Load);
		}

		public void OnQuickSave(ButtonEventData e)
		{
			if (controlData.LockSaveLoad)
			{
				return;
			}
			CoreModalControl.Instance.SetLock(false);
			_saveLoadMode.QuickSaveCall(true);
		}

		public void OnQuickLoad(ButtonEventData e)
		{
			if (controlData.LockSaveLoad)
			{
				return;
			}
			// Quick load runs only when SaveLoadMode reports it is available.
			if (_saveLoadMode.IsQuickLoadCall)
			{
				CoreModalControl.Instance.SetLock(false);
				_saveLoadMode.QuickLoadCall();
			}
		}

		public void OnOptionShow(ButtonEventData e)
		{
			CoreModalControl.Instance.SetLock(false);
			OptionControl.OnShow();
		}

		/// バックログ
		public void OnLogShow(ButtonEventData e)
		{
			ShowLog();
		}

		/// 選択肢を出している時のバックログ
		public void OnLogShowSelect(ButtonEventData e)
		{
			ShowLog();
		}

		public void OnHelpManuScene(ButtonEventData e)
		{
			CoreModalControl.Instance.SetLock(false);
			HelpControl.OnShow();
		}

		#endregion
	}
}
