/*
 * Drives progress through a story graph loaded from JSON node files. EnterNode clones the node and
 * records it in the save. It then runs the Init, tag, pre-event, parameter and function steps.
 * Finally it either redirects, or calls the root class's starter for the node's sceneType and
 * loads that scene, or passes on through "next". NextNode runs the leaving steps and picks the
 * next node. The order is an event-set jump first, then the first matching overflag, then over,
 * then a select remap, then the label itself. Node files are cached statically by name. Event
 * classes are found by attribute once, in Awake.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using CoreSystem.AdvSystem;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// ストーリーグラフの進行管理。
	/// ノードファイル(Resources/{file}.json)を読み、ノードを辿る。
	/// ノードに着くとイベント(ルートクラスのスターター、ノードイベントクラスの到達・タグ・関数)を実行し、
	/// ノードの sceneType のシーンを読み込む。シーンを持たないノードはそのまま "next" へ進む。
	/// シーンからは CoreModalControl 経由で GoNode(分岐ラベル) が呼ばれ、ノードを離れて次へ進む。
	/// </summary>
	public class RootManager : MonoBehaviour
	{
		/// ノードのBGM設定 (CoreModalControl.MainLoop がシーン開始時に使う)
		public class BgmSetting
		{
			public	bool	bgmStop		= false;
			public	string	bgmMain		= "";
			public	bool	bgmRestor	= false;
			public	float	bgmFadeOut	= 1.0f;
		}

		/// <summary>
		/// Set by the first Awake; later copies destroy themselves, and every static API call goes
		/// through this instance.
		/// </summary>
		public	static	RootManager	Instance	{ get; private set; }

		/// ストーリーグラフから起動した
		public	static	bool		isStart		= false;

		public	const	string		rootFile	= "rootnode";

		/// <summary>
		/// Parsed node lists keyed by file name and kept for the whole run; GetNodeFile loads each
		/// file only on first use.
		/// </summary>
		static	Dictionary<string, List<RootNode>>	_nodeFiles	= new Dictionary<string, List<RootNode>>();

		/// <summary>
		/// A clone of the entered node, so changes during a visit do not touch the cached list; the
		/// save holds this same object.
		/// </summary>
		RootNode							_current;
		string								_file		= rootFile;
		BgmSetting							_bgm		= new BgmSetting();
		DefaultRootClass					_root;
		List<RootManagerEvent>				_events;
		List<RootManagerEventBase>			_functions;
		/// <summary>
		/// Both dictionaries are keyed by sceneType and filled from the root class's methods that
		/// carry RootManagerSceneTypeAttribute.
		/// </summary>
		Dictionary<int, MethodInfo>			_starters;
		Dictionary<int, string>				_scenes;
		/// <summary>
		/// A jump target set by event classes through SetJumpNode or SetJumpNodeGuid; every node
		/// entry clears it.
		/// </summary>
		RootNode							_jumpNode;
		string								_jumpFile;
		/// <summary>
		/// Label remaps from SetSelectNode: the key is the label given to GoNode and the value is
		/// the branch to use instead. Every node entry clears them.
		/// </summary>
		Dictionary<string, string>			_selects	= new Dictionary<string, string>();

		/// <summary>
		/// Read through on each access, so it follows whatever save GameDataSaveSet currently
		/// holds.
		/// </summary>
		static	RootManagerSaveSet	_savenode	{ get { return GameDataSaveSet.Instance.rootManagerSaveSet; } }

		void Awake()
		{
			if (Instance != null && Instance != this)
			{
				Destroy(gameObject);
				return;
			}
			Instance = this;
			DontDestroyOnLoad(gameObject);
			SetClassData();
			CDebug.Logx(CDEnum.ROOT, "RootManager.Awake events = {0}, starters = {1}", _events.Count, _starters.Count);
		}

		/// ルートクラス、ノードイベントクラス、[RootManagerEvent] の付いたクラスを用意する
		void SetClassData()
		{
			_root		= new DefaultRootClass();
			_events		= new List<RootManagerEvent>();
			// The default node event class is first, so it runs before the discovered classes in
			// every event loop.
			_events.Add(new DefaultNodeEventClass());
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (Type type in asm.GetTypes())
				{
					// Every type in every loaded assembly that carries RootManagerEventAttribute
					// is created with its parameterless constructor and cast to RootManagerEvent.
					if (type.GetCustomAttributes(typeof(RootManagerEventAttribute), true).Length > 0)
					{
						_events.Add((RootManagerEvent)Activator.CreateInstance(type));
					}
				}
			}
			_functions	= new List<RootManagerEventBase>();
			// Function lookup order is the root class, then the event classes in the same order;
			// CallFunctions uses the first class that has a method of that name.
			_functions.Add(_root);
			_functions.AddRange(_events);

			_starters	= new Dictionary<int, MethodInfo>();
			_scenes		= new Dictionary<int, string>();
			foreach (MethodInfo mi in _root.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				foreach (RootManagerSceneTypeAttribute at in mi.GetCustomAttributes(typeof(RootManagerSceneTypeAttribute), true))
				{
					// A method may carry several attributes; a later one with the same type
					// overwrites the earlier entry.
					_starters[at.type]	= mi;
					_scenes[at.type]	= at.scene;
				}
			}
		}

		//---------------------------------------------------------------------------
		#region static API

		/// 現在のノードから分岐ラベルで次のノードへ進む
		public static void GoNode(string label)
		{
			Instance.NextNode(label);
		}

		/// ノードファイルのノード番号へ飛ぶ
		public static void GoToNode(int node, string file)
		{
			// Looks the node up by its index field, not by its position in the list.
			Instance.JumpNode(GetNodeFile(file).Find(a => a.index == node), file);
		}

		/// ノードファイルのノード名へ飛ぶ
		public static void GoToNode(string node, string file)
		{
			Instance.JumpNode(GetNodeFile(file).Find(a => a.Name == node), file);
		}

		/// タイトルノードへ飛ぶ
		public static void GoToTitle()
		{
			// The title is the first node in rootFile whose nodeModeType is Title, whatever file
			// is current.
			Instance.JumpNode(GetNodeFile(rootFile).Find(a => a.nodeModeType == (int)NodeModeTypes.Title), rootFile);
		}

		/// 現在のノードファイルでノード名の guid を返す
		public static string GetNameToGuid(string name)
		{
			RootNode node = GetNodeFile(Instance._file).Find(a => a.Name == name);
			// An unknown name gives an empty string.
			return node != null ? node.guid : "";
		}

		/// 解除されるまで優先する分岐ラベルを設定する ("" で解除)
		public static void SetOverflag(int n, string flag)
		{
			// Slot n of the save's overflag array. NextNode checks the slots in order, and the
			// first non-empty slot that names a branch of the node wins over every other choice
			// except a jump.
			_savenode.overflag[n] = flag;
		}

		static List<RootNode> GetNodeFile(string file)
		{
			if (!_nodeFiles.ContainsKey(file))
			{
				// Resources.Load takes the path without its extension.
				TextAsset text = Resources.Load<TextAsset>(file);
				_nodeFiles[file] = BinaryLoad.JsonToObject<List<RootNode>>(text.text);
				CDebug.Logx(CDEnum.ROOT, "RootManager.GetNodeFile({0}) = {1}", file, _nodeFiles[file].Count);
			}
			return _nodeFiles[file];
		}

		#endregion

		/// ダミーデータで始めた時 : 読み込んだセーブのノードに立つ (シーンは開いているので入り直さない)。ノードが無ければ false
		public bool StandSaveNode()
		{
			// An empty file name in the save means no node was recorded, so the caller carries on
			// with plain dummy data.
			if (string.IsNullOrEmpty(_savenode.file))
			{
				return false;
			}
			// Only the current node and file are taken from the save; no node events, starter or
			// scene load run here.
			_current	= _savenode.currentNode;
			_file		= _savenode.file;
			GameDatas.isLoaded = false;	// 読み込んだノードのスターターは済んでいる
			CDebug.Logx(CDEnum.ROOT, "RootManager.StandSaveNode {0}:{1}", _file, _current.Name);
			return true;
		}

		public RootNode GetCurrentNode()
		{
			return _current;
		}

		public BgmSetting GetBgmSetting()
		{
			return _bgm;
		}

		//---------------------------------------------------------------------------
		#region node events から

		internal void SetJumpNode(string name, string file)
		{
			// The name is looked up in the given file, so an event can send progress into another
			// file. A missing name leaves _jumpNode null, and NextNode then follows the branches.
			_jumpNode = GetNodeFile(file).Find(a => a.Name == name);
			_jumpFile = file;
		}

		internal void SetJumpNodeGuid(string guid)
		{
			// A guid lookup stays within the current file.
			_jumpNode = GetNodeFile(_file).Find(a => a.guid == guid);
			_jumpFile = _file;
		}

		internal void SetSelectNode(string select, string label)
		{
			// Used by NextNode only if the node actually has a branch named select.
			_selects[label] = select;
		}

		#endregion

		//---------------------------------------------------------------------------
		#region 進行

		/// 現在のノードを離れて分岐ラベルの先へ
		void NextNode(string label)
		{
			// The node being left; its branch table decides the next node.
			RootNode node = _current;
			CDebug.Logx(CDEnum.ROOT, "RootManager.GoNode({0}) : {1}", label, node.Name);

			// Leaving order: the node's post functions, then OnNodePostEvent on each event class,
			// then OnTagEventPost on each, all before the next node is chosen, so each of them can
			// still set a jump or a select.
			CallFunctions(node.postEvent);
			foreach (RootManagerEvent ev in _events)
			{
				ev.OnNodePostEvent();
			}
			foreach (RootManagerEvent ev in _events)
			{
				ev.OnTagEventPost();
			}

			// A jump set while at this node beats every branch label; it enters with jump false,
			// so it does not change recollection mode as a direct jump would.
			if (_jumpNode != null)
			{
				EnterNode(_jumpNode, _jumpFile, false);
				return;
			}

			// Example: GoNode("next") with _selects["next"] = "B" and a B branch goes to B. A
			// non-empty over that is also a branch replaces that choice. The first overflag found
			// among the branches replaces both.
			string key = label;
			if (_selects.ContainsKey(label) && node.branch.ContainsKey(_selects[label]))
			{
				key = _selects[label];
			}
			if (!string.IsNullOrEmpty(_savenode.over) && node.branch.ContainsKey(_savenode.over))
			{
				key = _savenode.over;
			}
			foreach (string flag in _savenode.overflag)
			{
				if (!string.IsNullOrEmpty(flag) && node.branch.ContainsKey(flag))
				{
					key = flag;
					break;
				}
			}
			// With no matching branch, the manager stays on the current node and only reports an
			// error.
			if (!node.branch.ContainsKey(key))
			{
				CDebug.SysError("RootManager.GoNode : node {0} has no branch {1}", node.Name, key);
				return;
			}
			// Branch targets are node names in the same file as the node being left.
			EnterNode(GetNodeFile(_file).Find(a => a.Name == node.branch[key]), _file, false);
		}

		/// 分岐を通らずにノードへ飛ぶ
		void JumpNode(RootNode node, string file)
		{
			CDebug.Logx(CDEnum.ROOT, "RootManager.GoToNode({0}, {1})", node.Name, file);
			EnterNode(node, file, true);
		}

		/// ノードに着く
		void EnterNode(RootNode node, string file, bool jump)
		{
			// prev, the node being left, is used only for the recollection mode check.
			RootNode prev	= _current;
			// Every entry resets the jump, select and over state and writes the node and file to
			// the save before any events run, so the save holds this node while they run.
			_current		= node.Clone();
			_file			= file;
			_jumpNode		= null;
			_jumpFile		= null;
			_selects.Clear();
			_savenode.currentNode	= _current;
			_savenode.file			= file;
			_savenode.over			= "";
			isStart			= true;
			CDebug.Logx(CDEnum.ROOT, "RootManager.EnterNode {0}:{1} sceneType = {2} mode = {3}", file, _current.Name, _current.sceneType, _current.nodeModeType);

			// 回想 : おまけシーンからノードへ飛んだ時に始まり、おまけ・タイトルへ戻ると終わる
			AdvDataControlUser adv = GameDataSaveSet.Instance.advDataControlUser;
			// Only a direct jump through GoToNode or GoToTitle out of a Bonus node turns
			// recollection on. Entering a Bonus or Title node turns it off. Any other entry leaves
			// it as it was.
			if (jump && prev != null && prev.sceneType == SCENETYPE.Bonus)
			{
				adv.RecollectionMode = true;
			}
			else if (_current.sceneType == SCENETYPE.Bonus || _current.sceneType == SCENETYPE.Title)
			{
				adv.RecollectionMode = false;
			}

			// Init nodes reset the root class and call each event class's init hook before the tag
			// checks.
			if (_current.nodeModeType == (int)NodeModeTypes.Init)
			{
				_root.Setinitialize();
				foreach (RootManagerEvent ev in _events)
				{
					ev.OnNodeInitEvent();
				}
			}

			// 事前のタグ判定で飛ばす
			bool skip = false;
			foreach (RootManagerEvent ev in _events)
			{
				// Every event class is asked, even after one has voted to skip. A 1 from any of
				// them skips the node: it leaves at once through "next" with its post steps but
				// none of its pre steps or starter.
				if (ev.OnTagEventPre() == 1)
				{
					skip = true;
				}
			}
			if (skip)
			{
				NextNode("next");
				return;
			}

			// Pre order: the root class, the event classes, the node parameters, the node's
			// preEvent functions, then the BGM settings copied for CoreModalControl.
			_root.OnNodePreEvent();
			foreach (RootManagerEvent ev in _events)
			{
				ev.OnNodePreEvent();
			}
			SetParameter(_current.param);
			CallFunctions(_current.preEvent);

			_bgm.bgmStop	= _current.stopBgm;
			_bgm.bgmMain	= _current.MainBgm;
			_bgm.bgmRestor	= _current.restorBgm;
			_bgm.bgmFadeOut	= _current.bgmFadeOut;

			// toTitle and toNode redirect right after the pre steps and never load a scene of
			// their own. For toNode, option[0] is the node name and an optional option[1] is the
			// file; without it the current file is used.
			switch ((NodeModeTypes)_current.nodeModeType)
			{
				case NodeModeTypes.toTitle:
					GoToTitle();
					return;
				case NodeModeTypes.toNode:
					GoToNode(_current.option[0], _current.option.Length > 1 ? _current.option[1] : _file);
					return;
			}

			// A sceneType with no starter method has no scene, so the node passes on through
			// "next".
			if (!_starters.ContainsKey(_current.sceneType))
			{
				NextNode("next");
				return;
			}
			// The starter is called on the root class with no arguments and must return an int; 1
			// means pass through without loading a scene.
			int res = (int)_starters[_current.sceneType].Invoke(_root, null);
			// Cleared before the scene loads and also when the starter passes through.
			GameDatas.isLoaded = false;	// 読み込んで再開したノードのイベントとスターターが済んだ
			if (res == 1)
			{
				NextNode("next");
				return;
			}
			CDebug.Logx(CDEnum.ROOT, "RootManager.LoadScene {0}", _scenes[_current.sceneType]);
			// Loads the scene asynchronously in single mode; GameStarter's sceneLoaded handler
			// then starts the modal for it.
			SceneManager.LoadSceneAsync(_scenes[_current.sceneType]);
		}

		/// ノードのパラメータをイベントクラスへ渡す (型はイベントクラスの現在値に合わせる)
		void SetParameter(Dictionary<string, object> param)
		{
			if (param == null || param.Count == 0)
			{
				return;
			}
			// pam collects current values from every event class, so a node value can be converted
			// to the type those classes hold; for example, a string "3" whose key currently holds
			// an int becomes 3.
			var pam = new Dictionary<string, object>();
			foreach (RootManagerEvent ev in _events)
			{
				ev.ParameterSetter(pam);
			}
			foreach (KeyValuePair<string, object> kv in param)
			{
				object value = kv.Value;
				// Keys with no current value, or a null one, pass through unconverted.
				if (pam.ContainsKey(kv.Key) && pam[kv.Key] != null)
				{
					value = Convert.ChangeType(value, pam[kv.Key].GetType(), System.Globalization.CultureInfo.InvariantCulture);
				}
				foreach (RootManagerEvent ev in _events)
				{
					// Every event class gets every key, not just the ones it reported in
					// ParameterSetter.
					ev.ParameterGetter(kv.Key, value);
				}
			}
		}

		/// ノードの関数 ( "Name(a,b)" ) を持つイベントクラスで呼ぶ
		void CallFunctions(string[] funcs)
		{
			// Each entry is "Name" or "Name(a,b)" and arguments stay strings. For example, "Wait(
			// 3 , x )" gives the name Wait and the arguments "3" and "x". Empty pieces are
			// dropped, so "F()" has no arguments.
			foreach (string f in funcs)
			{
				int p		= f.IndexOf('(');
				string name	= (p < 0 ? f : f.Substring(0, p)).Trim();
				object[] args = new object[0];
				if (p >= 0)
				{
					string inner = f.Substring(p + 1, f.LastIndexOf(')') - p - 1);
					args = inner.Split(',').Select(a => a.Trim()).Where(a => a.Length > 0).Cast<object>().ToArray();
				}
				// The first class with a public method of that name wins, whatever the method's
				// parameter count; callFunction then picks within that class by argument count.
				RootManagerEventBase ev = _functions.FirstOrDefault(a => a.IsFunction(name));
				if (ev == null)
				{
					// An unknown name is logged and skipped; the rest of the list still runs.
					CDebug.SysError("RootManager : no node function {0}", name);
					continue;
				}
				ev.callFunction(name, args);
			}
		}

		#endregion
	}
}
