/*
 * Turns a comma-separated scenario text into a list of cuts and plays them. Load splits each line
 * into columns and lets the pre decoders try to emit Xml tags; if none does, Decode builds one tag
 * per built-in command. The tags are then applied in order to a single working state, and each
 * command tag turns a snapshot of that state into a cut; Text and Select cuts also go through the
 * priority and post decoders. OnNext walks the cuts from controlData.indexNum, runs Jump, If,
 * Event, Param and End on the spot, and stops on Text or Select to hand the cut to onView, or
 * calls onEnd when the cuts run out. The constructor must run before Load so that the decoders and
 * event classes exist.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// アドベンチャーの再生モデル。
	/// シナリオファイル (Resources/scenario/{filename}.csv、1行1命令のカンマ区切り) を読み、
	/// 行を [XmlPreDecoderEvent] のクラスと組み込み命令で Xml タグにし、タグを順に積んでカットを作る。
	/// カットは [XmlPostDecoderEventPriority]、[XmlPostDecoderEvent] のクラスで加工する。
	/// 再生は controlData.indexNum (次に表示するカット) から進み、表示するカットで止まって view に渡す。
	///
	/// 組み込み命令:
	///   Text,名前,本文[,ボイス][,オプション]   本文を表示してクリックを待つ ( ; で改行)
	///   Select,ラベル,表示[,ラベル,表示...]     選択肢を表示して選択を待つ
	///   Label,ラベル                           ラベル
	///   Jump,ラベル                            ラベルへ飛ぶ
	///   If,関数,引数,ラベル                    イベントクラスの関数が 0 を返したらラベルへ飛ぶ
	///   Event,関数[,引数...]                   イベントクラスの関数を呼ぶ
	///   Param,名前,値                          イベントクラスにパラメータを渡す
	///   Bgm,ファイル / BgmStop / Se,ファイル / Voice,ファイル   音
	///   Wait,秒                                次のカットの前に待つ
	///   End                                    シナリオの終わり
	///   &lt;タグ/&gt;                              Xml タグをそのまま積む
	/// </summary>
	public class AdventureDataModel
	{
		/// 1命令ずつ止まる (デバッグ)
		public	static	bool	stepMode	= false;

		/// 行の列数 (変換クラスは列が揃っている前提で読む)
		const	int		columns		= 16;

		/// <summary>
		/// The save set is looked up on every access rather than cached.
		/// </summary>
		public	AdvDataControlUser	controlData	{ get { return GameDataSaveSet.Instance.advDataControlUser; } }
		/// <summary>
		/// Set by Load; the label values and controlData.indexNum all index into cutdata.cuts.
		/// </summary>
		public	AdvCutData			cutdata;
		/// <summary>
		/// Holds the cut being shown. For If and Event cuts it holds the next Text or Select cut
		/// instead, so event functions can edit that cut before it is displayed.
		/// </summary>
		public	ViewControlDataLoad	stage;

		/// 表示するカット
		public	Action<ViewControlDataLoad>	onView;
		/// シナリオの終わり
		public	Action						onEnd;

		/// <summary>
		/// Holds one instance of each class carrying the matching attribute, filled once by
		/// SetClassData in assembly and type order; the decoders run in that order.
		/// </summary>
		List<XmlPrePostProcessBass>	_pre		= new List<XmlPrePostProcessBass>();
		List<XmlPrePostProcessBass>	_priority	= new List<XmlPrePostProcessBass>();
		List<XmlPrePostProcessBass>	_post		= new List<XmlPrePostProcessBass>();
		List<AdvEventUserBase>		_events		= new List<AdvEventUserBase>();

		public AdventureDataModel()
		{
			SetClassData();
		}

		void SetClassData()
		{
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (var type in asm.GetTypes())
				{
					if (type.GetCustomAttributes(typeof(XmlPreDecoderEventAttribute), true).Length > 0)
					{
						_pre.Add((XmlPrePostProcessBass)Activator.CreateInstance(type));
					}
					if (type.GetCustomAttributes(typeof(XmlPostDecoderEventPriorityAttribute), true).Length > 0)
					{
						_priority.Add((XmlPrePostProcessBass)Activator.CreateInstance(type));
					}
					if (type.GetCustomAttributes(typeof(XmlPostDecoderEventAttribute), true).Length > 0)
					{
						_post.Add((XmlPrePostProcessBass)Activator.CreateInstance(type));
					}
					if (type.GetCustomAttributes(typeof(AdvEventUserClassAttribute), true).Length > 0)
					{
						// Each event instance gets a reference back to this model so that its
						// _stage and _cuts properties resolve.
						var ev = (AdvEventUserBase)Activator.CreateInstance(type);
						ev.model = this;
						_events.Add(ev);
					}
				}
			}
			CDebug.Logx(CDEnum.ADV, "AdventureDataModel pre = {0} priority = {1} post = {2} events = {3}", _pre.Count, _priority.Count, _post.Count, _events.Count);
		}

		//---------------------------------------------------------------------------
		#region 読み込み

		public void Load(string filename)
		{
			// The path is relative to a Resources folder and has no extension.
			TextAsset ta = Resources.Load<TextAsset>("scenario/" + filename);
			cutdata = new AdvCutData();
			cutdata.fileName = filename + ".xml";

			// 行 → Xml タグ
			var xmls = new List<KeyValuePair<int, string>>();
			string[] lines = ta.text.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				if (line.Length == 0 || line.StartsWith("//"))
				{
					continue;
				}
				var baseList = new List<string>();
				// A line starting with < is taken as raw Xml and bypasses both the pre decoders
				// and Decode.
				if (line.StartsWith("<"))
				{
					baseList.Add(line);
				}
				else
				{
					string[] sp = line.Split(',');
					// Pads the row to at least columns entries with empty strings, so code can
					// index past a short line: "Text,A,hi" becomes {"Text","A","hi","",...} with
					// 16 entries.
					string[] array = new string[Math.Max(columns, sp.Length)];
					for (int n = 0; n < array.Length; n++)
					{
						array[n] = n < sp.Length ? sp[n].Trim() : "";
					}
					// Any stops at the first pre decoder that returns true; that decoder has
					// already added its tags to baseList. Decode gets the real column count
					// sp.Length, so the Select and Event loops ignore the padding.
					if (!_pre.Any(p => p.OnProcess(array, baseList)))
					{
						baseList.Add(Decode(array, sp.Length));
					}
				}
				foreach (string x in baseList)
				{
					xmls.Add(new KeyValuePair<int, string>(i + 1, x));
				}
			}

			// Xml タグ → カット
			var work = new ViewControlDataLoad();
			foreach (var x in xmls)
			{
				// Wrapping the text in root lets one line carry several sibling tags. Each tag is
				// applied in order to the same work state, which carries over from line to line.
				foreach (XElement el in XElement.Parse("<root>" + x.Value + "</root>").Elements())
				{
					SetElement(work, el, x.Key);
				}
			}
			// Only indexMax is set here; Load leaves indexNum untouched.
			controlData.indexMax = cutdata.cuts.Count;
			CDebug.Logx(CDEnum.ADV, "AdventureDataModel.Load {0} cuts = {1} labels = {2}", cutdata.fileName, cutdata.cuts.Count, cutdata.labels.Count);
			// The load hook runs after cuts, labels and indexMax are in place.
			new Events.AdvEvents().OnLoadEvent(this);
		}

		/// 組み込み命令を Xml タグにする
		string Decode(string[] a, int count)
		{
			XElement el;
			switch (a[0])
			{
				case "Text":
					// The body becomes the element content. Empty voice and option columns still
					// become empty attributes, which SetElement treats as no voice.
					el = new XElement("Text", new XAttribute("name", a[1]), new XAttribute("voice", a[3]), new XAttribute("option", a[4]), a[2]);
					break;
				case "Select":
					el = new XElement("Select");
					// Reads label/text pairs from column 1 while both exist: with count 6
					// (Select,a,A,b,B,x) the items are (a,A) and (b,B), and the trailing x is
					// dropped.
					for (int n = 1; n + 1 < count; n += 2)
					{
						el.Add(new XElement("Item", new XAttribute("label", a[n]), new XAttribute("text", a[n + 1])));
					}
					break;
				case "Label":
					el = new XElement("Label", new XAttribute("name", a[1]));
					break;
				case "Jump":
					el = new XElement("Jump", new XAttribute("label", a[1]));
					break;
				case "If":
					el = new XElement("If", new XAttribute("func", a[1]), new XAttribute("param", a[2]), new XAttribute("label", a[3]));
					break;
				case "Event":
					el = new XElement("Event", new XAttribute("func", a[1]));
					// Every column after the function name, up to the real count, becomes an Arg,
					// including empty ones between commas.
					for (int n = 2; n < count; n++)
					{
						el.Add(new XElement("Arg", a[n]));
					}
					break;
				case "Param":
					el = new XElement("Param", new XAttribute("name", a[1]), new XAttribute("value", a[2]));
					break;
				case "Bgm":
					el = new XElement("Bgm", new XAttribute("file", a[1]));
					break;
				case "BgmStop":
					el = new XElement("BgmStop");
					break;
				case "Se":
					el = new XElement("Se", new XAttribute("file", a[1]));
					break;
				case "Voice":
					el = new XElement("Voice", new XAttribute("file", a[1]));
					break;
				case "Wait":
					// Wait becomes PreWait; SetElement adds its seconds to the wait of the next
					// Text or Select cut.
					el = new XElement("PreWait", new XAttribute("time", a[1]));
					break;
				case "End":
					el = new XElement("End");
					break;
				default:
					// An unknown first column aborts the whole Load.
					throw new FormatException("AdventureDataModel : unknown command " + string.Join(",", a));
			}
			// DisableFormatting keeps the tag on one line with no added whitespace.
			return el.ToString(SaveOptions.DisableFormatting);
		}

		/// Xml タグを積む
		void SetElement(ViewControlDataLoad work, XElement el, int line)
		{
			string name = el.Name.LocalName;
			// A name such as Sprite_3 splits at the first underscore into head "Sprite" and num
			// "3". Without an underscore, num is empty and the int.Parse calls below throw.
			int us = name.IndexOf('_');
			string head = us < 0 ? name : name.Substring(0, us);
			string num = us < 0 ? "" : name.Substring(us + 1);

			switch (head)
			{
				case "SpriteClearALL":
					// Clears both the standing and the background images, while SpriteClear
					// removes only the main image with the given id.
					work.mainimage.Clear();
					work.bgimage.Clear();
					break;
				case "SpriteClear":
					work.mainimage.RemoveAll(a => a.id == int.Parse(num));
					break;
				case "Sprite":
				case "SpriteM":
					// GetImage finds or creates the slot, so each tag changes only the attributes
					// it carries.
					SetImage(GetImage(work.mainimage, int.Parse(num)), el);
					break;
				case "BgSprite":
					SetImage(GetImage(work.bgimage, int.Parse(num)), el);
					break;
				// Trans is accepted but has no effect on the state.
				case "Trans":
					break;
				case "PreWait":
					// Waits add up: two Wait,0.5 lines before one Text give 1.0.
					work.wait += F(Attr(el, "time"));
					break;
				case "Bgm":
					work.audio.bgm.file = Attr(el, "file");
					break;
				case "BgmStop":
					work.audio.bgmStop = true;
					break;
				case "Se":
					work.audio.sound.Add(new ViewAudioData.SoundData { file = Attr(el, "file") });
					break;
				case "Voice":
					work.audio.voice.file = Attr(el, "file");
					break;
				case "Label":
					// A label maps to the index the next cut will take, so a jump lands on the
					// first cut after the Label line.
					cutdata.labels[Attr(el, "name")] = cutdata.cuts.Count;
					break;
				case "Text":
					work.window.name		= Attr(el, "name");
					work.window.text		= el.Value;
					work.window.tag			= "";
					work.window.option		= Attr(el, "option");
					// An empty voice attribute keeps any Voice tag set earlier for this cut.
					if (Attr(el, "voice").Length > 0)
					{
						work.audio.voice.file = Attr(el, "voice");
					}
					work.window_enable		= true;
					// Text clears the choices, so a text cut carries no leftover Select items.
					work.select.Clear();
					work.select_enable		= false;
					AddCut(work, "Text", new string[0], line);
					break;
				case "Select":
					work.select.Clear();
					foreach (XElement item in el.Elements("Item"))
					{
						work.select.Add(new ViewSelectData { label = Attr(item, "label"), text = Attr(item, "text"), enable = true });
					}
					work.select_enable		= true;
					AddCut(work, "Select", new string[0], line);
					// Choices belong only to the Select cut; clearing them after AddCut keeps them
					// out of later cuts.
					work.select.Clear();
					work.select_enable		= false;
					break;
				case "Jump":
					// Control cuts also snapshot the display state, but audio and wait stay
					// pending for the next Text or Select.
					AddCut(work, "Jump", new string[] { Attr(el, "label") }, line);
					break;
				case "If":
					AddCut(work, "If", new string[] { Attr(el, "func"), Attr(el, "param"), Attr(el, "label") }, line);
					break;
				case "Event":
					var args = new List<string> { Attr(el, "func") };
					args.AddRange(el.Elements("Arg").Select(a => a.Value));
					AddCut(work, "Event", args.ToArray(), line);
					break;
				case "Param":
					AddCut(work, "Param", new string[] { Attr(el, "name"), Attr(el, "value") }, line);
					break;
				case "End":
					AddCut(work, "End", new string[0], line);
					break;
				default:
					// Unknown tags are reported and skipped instead of thrown, unlike unknown
					// commands in Decode.
					CDebug.SysError("AdventureDataModel : unknown tag {0} (line {1})", name, line);
					break;
			}
		}

		/// 積んだ状態を1カットとして切り出す
		void AddCut(ViewControlDataLoad work, string command, string[] args, int line)
		{
			work.command	= command;
			work.args		= args;
			work.cutLine	= line;
			// Copy is a deep copy made through JSON, so later changes to work don't reach the
			// stored cuts.
			ViewControlDataLoad cut = work.Copy();
			if (command == "Text" || command == "Select")
			{
				// Only Text and Select cuts are processed here: the priority decoders run first,
				// then the post decoders with the cut's option string.
				foreach (XmlPrePostProcessBass p in _priority)
				{
					p.OnProcess(cut);
				}
				foreach (XmlPrePostProcessBass p in _post)
				{
					p.OnProcess(cut.window.option, cut);
				}
				// 音と待ちはそのカットだけ
				work.audio	= new ViewAudioData();
				work.wait	= 0;
			}
			cutdata.cuts.Add(cut);
		}

		static ViewImageData GetImage(List<ViewImageData> list, int id)
		{
			// Ids are unique within each list; a missing id gets a new enabled entry appended.
			ViewImageData img = list.Find(a => a.id == id);
			if (img == null)
			{
				img = new ViewImageData();
				img.id = id;
				img.enable = true;
				list.Add(img);
			}
			return img;
		}

		static void SetImage(ViewImageData img, XElement el)
		{
			// Only the attributes present are applied; absent ones keep the slot's earlier values.
			if (el.Attribute("name") != null)		img.tag = Attr(el, "name");
			if (el.Attribute("file") != null)		img.image = Attr(el, "file");
			if (el.Attribute("add0") != null)		img.addimage[0] = Attr(el, "add0");
			if (el.Attribute("add1") != null)		img.addimage[1] = Attr(el, "add1");
			if (el.Attribute("pos") != null)		img.transform.position.Set(Vector3Serialize.GetParse(Attr(el, "pos")));
			if (el.Attribute("rot") != null)		img.transform.rotation.Set(Vector3Serialize.GetParse(Attr(el, "rot")));
			if (el.Attribute("scale") != null)		img.transform.scale.Set(Vector3Serialize.GetParse(Attr(el, "scale")));
			if (el.Attribute("abs") != null)		img.abs = int.Parse(Attr(el, "abs"));
			if (el.Attribute("enable") != null)		img.enable = bool.Parse(Attr(el, "enable"));
			if (el.Attribute("color") != null)
			{
				// The color is four floats joined by x, e.g. 1x1x1x0.5 gives RGBA 1, 1, 1, 0.5;
				// fewer parts throw.
				string[] c = Attr(el, "color").Split('x');
				img.color.Set(F(c[0]), F(c[1]), F(c[2]), F(c[3]));
			}
		}

		static string Attr(XElement el, string name)
		{
			XAttribute at = el.Attribute(name);
			// A missing attribute reads as an empty string, and values are trimmed.
			return at != null ? at.Value.Trim() : "";
		}

		static float F(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		#endregion

		//---------------------------------------------------------------------------
		#region 再生

		/// indexNum のカットから進め、表示するカットで止まる
		public void OnNext()
		{
			var cd = controlData;
			// Runs non-display cuts in sequence until a Text or Select is reached or the index
			// reaches indexMax. onView and onEnd are invoked without null checks, so both must be
			// assigned before playback.
			while (cd.indexNum < cd.indexMax)
			{
				ViewControlDataLoad cut = cutdata.cuts[cd.indexNum];
				// The index moves past the cut before it runs, so a Jump can overwrite it and a
				// stop leaves it on the next cut.
				cd.indexNum++;
				switch (cut.command)
				{
					case "Text":
					case "Select":
						stage = cut;
						onView(cut);
						return;
					case "Jump":
						// An unknown label throws KeyNotFoundException.
						cd.indexNum = cutdata.labels[cut.args[0]];
						break;
					case "If":
						// stage is pointed at the upcoming display cut before the function runs,
						// so event code edits what is shown next.
						stage = GetNextView(cd.indexNum);
						// The result is unboxed to int, so the function must return int. A result
						// of 0 jumps to the label; any other value falls through.
						if ((int)CallFunction(cut.args[0], new string[] { cut.args[1] }) == 0)
						{
							cd.indexNum = cutdata.labels[cut.args[2]];
						}
						break;
					case "Event":
						stage = GetNextView(cd.indexNum);
						CallFunction(cut.args[0], cut.args.Skip(1).ToArray());
						break;
					case "Param":
						SetParameter(cut.args[0], cut.args[1]);
						break;
					case "End":
						// Setting the index to indexMax ends the loop and leads to onEnd.
						cd.indexNum = cd.indexMax;
						break;
				}
				// In step mode every executed cut is shown, and playback stops after each one.
				if (stepMode)
				{
					stage = cut;
					onView(cut);
					return;
				}
			}
			onEnd();
		}

		/// indexNum のカットを表示し直す (命令は実行しない)
		public void OnCutNext()
		{
			var cd = controlData;
			// Shows the cut at indexNum whatever its command and advances by one; indexNum must be
			// below cuts.Count.
			ViewControlDataLoad cut = cutdata.cuts[cd.indexNum];
			cd.indexNum++;
			stage = cut;
			onView(cut);
		}

		/// 選択肢を選んでその先へ進む
		public void OnSelect(int n)
		{
			// n indexes stage.select, which holds the Select cut that OnNext stopped on. The
			// chosen text goes to the backlog and play resumes from its label.
			ViewSelectData sel = stage.select[n];
			controlData.scenarioLog.Add(sel.text);
			controlData.indexNum = cutdata.labels[sel.label];
			OnNext();
		}

		/// 次に表示するカット (イベントが書き換える)
		ViewControlDataLoad GetNextView(int index)
		{
			// Falls back to the current stage when no Text or Select follows.
			for (int i = index; i < cutdata.cuts.Count; i++)
			{
				string c = cutdata.cuts[i].command;
				if (c == "Text" || c == "Select")
				{
					return cutdata.cuts[i];
				}
			}
			return stage;
		}

		object CallFunction(string func, string[] args)
		{
			// The first event class that owns a public method with this name handles the call; if
			// none does, First throws InvalidOperationException.
			AdvEventUserBase ev = _events.First(a => a.IsFunction(func));
			return ev.callFunction(func, args);
		}

		void SetParameter(string name, string value)
		{
			// Every event class reports its current values into one dictionary; a later class
			// overwrites an earlier one on the same key.
			var pam = new Dictionary<string, object>();
			foreach (AdvEventUserBase ev in _events)
			{
				ev.ParameterSetter(pam);
			}
			object v = value;
			// The string takes the type of the current value: current 3 (int) and value "5" give
			// 5. With no current value, or a null one, the raw string is passed.
			if (pam.ContainsKey(name) && pam[name] != null)
			{
				v = Convert.ChangeType(value, pam[name].GetType(), CultureInfo.InvariantCulture);
			}
			// Every event class receives the change, not only the class that reported the name.
			foreach (AdvEventUserBase ev in _events)
			{
				ev.ParameterGetter(name, v);
			}
		}

		#endregion
	}
}
