/*
 * Two hooks over a scene-description markup work here. XmlPreProcessUser expands one short script
 * command, already split into a string array, into XML tag strings appended to a caller's list.
 * XmlTagEvent edits an already decoded view (sprite tags, voice, window and face icon) using
 * lookup tables from the inherited _xdb. The pre-decoder reports by its bool whether it recognised
 * the command. The post-decoder can be switched off or narrowed by a comma-separated option
 * string. Character commands clear slots below 9 before redrawing them, and slots of 10 and above
 * are written with enable="false".
 */
namespace CoreSystem.AdvSystem
{
	using System;
	using System.IO;

	/// <summary>
	/// Expands one tokenised command into tags: array[0] names the command and later entries are
	/// read by fixed index, so a command with fewer entries than its branch reads throws
	/// IndexOutOfRangeException.
	/// </summary>
	[XmlPreDecoderEvent]
	public class XmlPreProcessUser : XmlPrePostProcessBass
	{
		/// <summary>
		/// args[0] must be the token array and args[1] the output list; the as-casts give null for
		/// other types and the first index access then throws. Returns true once a branch has
		/// appended its tags, false for an unknown command with the list unchanged.
		/// </summary>
		public override bool OnProcess(params object[] args)
		{
			string[] array = args[0] as string[];
			System.Collections.Generic.List<string> baseList = args[1] as System.Collections.Generic.List<string>;
			// BG clears every sprite, then puts a background in slot 0 at depth 1000 with array[2]
			// as x scale, e.g. BG,room,1 gives file="backimage/room" scale="1x1x0".
			if (array [0] == "BG") {
				baseList.Add ("<SpriteClearALL/>");
				baseList.Add (string.Format ("<BgSprite_0 file=\"backimage/{0}\" pos=\"0x0x1000\" rot=\"0x0x0\" scale=\"{1}x1x0\" color=\"1x1x1x1\"/>", array [1], array [2]));

				return true;
			}

			// BG2 is BG with position, rotation, scale and colour passed through verbatim as the
			// x-separated strings the tags use.
			if (array [0] == "BG2") {
				baseList.Add ("<SpriteClearALL/>");
				baseList.Add (string.Format ("<BgSprite_0 file=\"backimage/{0}\" pos=\"{1}\" rot=\"{2}\" scale=\"{3}\" color=\"{4}\"/>", array [1], array [2], array [3], array [4], array [5]));

				return true;
			}

			// BGX layers a second background in slot 1 without clearing existing sprites.
			if (array [0] == "BGX") {
				baseList.Add (string.Format ("<BgSprite_1 file=\"backimage/{0}\" pos=\"{1}\" rot=\"{2}\" scale=\"{3}\" color=\"{4}\"/>", array [1], array [2], array [3], array [4], array [5]));
				return true;
			}
			// BGA takes the file path as given, without the backimage/ prefix.
			if (array [0] == "BGA") {
				baseList.Add (string.Format ("<BgSprite_0 file=\"{0}\" pos=\"0x0x1000\" rot=\"0x0x0\" scale=\"{1}x1x0\" color=\"1x1x1x1\"/>", array [1], array [2]));
				return true;
			}
			// EFX and EFX2 put an effect image in slots 1 and 2 and also pass array[6] through as
			// abs.
			if (array [0] == "EFX") {
				baseList.Add (string.Format ("<BgSprite_1 file=\"effectimage/{0}\" pos=\"{1}\" rot=\"{2}\" scale=\"{3}\" color=\"{4}\" abs=\"{5}\"/>", array [1], array [2], array [3], array [4], array [5], array [6]));
				return true;
			}
			if (array [0] == "EFX2") {
				baseList.Add (string.Format ("<BgSprite_2 file=\"effectimage/{0}\" pos=\"{1}\" rot=\"{2}\" scale=\"{3}\" color=\"{4}\" abs=\"{5}\"/>", array [1], array [2], array [3], array [4], array [5], array [6]));
				return true;
			}
			// ColorClear fills slot 0 with efx_00 tinted by array[1], which supplies three colour
			// channels while alpha stays 1, e.g. 0x0x0 yields color="0x0x0x1".
			if (array [0] == "ColorClear") {
				baseList.Add ("<SpriteClearALL/>");
				baseList.Add (string.Format ("<BgSprite_0 file=\"effectimage/efx_00\" pos=\"0x0x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"{0}x1\"/>", array [1]));
				return true;
			}
			// Partition places two fixed efx_00 bars at y=664 and y=-664 in slots 3 and 4, black
			// here and white in Partition2.
			if (array [0] == "Partition") {
				baseList.Add ("<BgSprite_3 file=\"effectimage/efx_00\" pos=\"0x664x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"0x0x0x1\" abs=\"1\"/>");
				baseList.Add ("<BgSprite_4 file=\"effectimage/efx_00\" pos=\"0x-664x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"0x0x0x1\" abs=\"6\"/>");
				return true;
			}
			if (array [0] == "Partition2") {
				baseList.Add ("<BgSprite_3 file=\"effectimage/efx_00\" pos=\"0x664x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"1x1x1x1\" abs=\"1\"/>");
				baseList.Add ("<BgSprite_4 file=\"effectimage/efx_00\" pos=\"0x-664x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"1x1x1x1\" abs=\"6\"/>");
				return true;
			}
			// CG is BG for slot 5 with a mainimage/ path.
			if (array [0] == "CG") {
				baseList.Add ("<SpriteClearALL/>");
				baseList.Add (string.Format ("<BgSprite_5 file=\"mainimage/{0}\" pos=\"0x0x1000\" rot=\"0x0x0\" scale=\"{1}x1x0\" color=\"1x1x1x1\"/>", array [1], array [2]));
				return true;
			}
			// Char reads array[1] name, array[2] slot, array[3] body image, array[4] face image,
			// array[5] x scale, array[6] alpha and array[7] an optional motion time, so it needs
			// at least eight entries.
			if (array [0] == "Char") {
				// L, R and C map to slots 0, 1 and 2; any other value is parsed as a slot number
				// and throws FormatException if it is not an integer. Later commands repeat this
				// mapping.
				int postion = 0;
				if (array [2] == "L") {
					postion = 0;
				} else {
					if (array [2] == "R") {
						postion = 1;
					} else {
						if (array [2] == "C") {
							postion = 2;
						} else {
							postion = int.Parse (array [2]);
						}
					}
				}
				// Slot 9 and above are not cleared first.
				if (postion < 9) {
					baseList.Add (string.Format ("<SpriteClear_{0}/>", postion));
				}
				string imagePath = "";
				// The literal "null" (and "noface" for the face) means no image and is written as
				// an empty attribute.
				if (array [3] != "null") {
					imagePath = array [3];
				}
				string faceImagePath = "";
				if (array [4] != "noface" && array [4] != "null") {
					faceImagePath = array [4];
				}
				string charName = array [1] == "null" ? "" : array [1];
				string addXmlValue = string.Format ("<Sprite_{0} ", postion);
				addXmlValue += string.Format ("name=\"{0}\" file=\"{1}\" add0=\"{2}\" ", charName, imagePath, faceImagePath);
				// Only L, R and C get a preset position (x -400, 400 or 0 at depth 50) and an abs
				// value; numeric slots get no pos or abs attribute.
				if (array [2] == "L") {
					addXmlValue += string.Format ("pos=\"-400x0x50\" ");
				}
				if (array [2] == "R") {
					addXmlValue += string.Format ("pos=\"400x0x50\" ");
				}
				if (array [2] == "C") {
					addXmlValue += string.Format ("pos=\"0x0x50\" ");
				}
				// Empty scale or alpha defaults to 1 by overwriting the array entry itself, so the
				// caller's array holds the default afterwards.
				if (string.IsNullOrEmpty (array [5])) {
					array [5] = "1";
				}
				if (string.IsNullOrEmpty (array [6])) {
					array [6] = "1";
				}
				addXmlValue += string.Format ("rot=\"0x0x0\" scale=\"{0}x1x1\" color=\"1x1x1x{1}\" ", array [5], array [6]);
				if (array [2] == "L") {
					addXmlValue += "abs=\"3\" ";
				}
				if (array [2] == "R") {
					addXmlValue += "abs=\"2\" ";
				}
				if (array [2] == "C") {
					addXmlValue += "abs=\"1\" ";
				}
				// Slots 10 and above are written disabled.
				addXmlValue += (postion < 10) ? "/>" : "enable=\"false\" />";

				baseList.Add (addXmlValue);

				// With a motion time, an easeOutQuart motion toward an offset position with alpha
				// 0 and a PreWait of the same time are added instead of a Trans, e.g. L with 0.5
				// eases toward x -550 over 0.5 seconds. Without one, a 0.3 second Trans follows
				// for slots below 10.
				if (!string.IsNullOrEmpty (array [7])) {
					string posValue = "";
					if (array [2] == "L") {
						posValue = "pos=\"-550x0x50\" color=\"1x1x1x0\" ";
					}
					if (array [2] == "R") {
						posValue = "pos=\"550x0x50\" color=\"1x1x1x0\" ";
					}
					if (array [2] == "C") {
						posValue = "pos=\"150x0x50\" color=\"1x1x1x0\" ";
					}
					addXmlValue += string.Format ("<SpriteM_{0} int=\"easeOutQuart\" {1} rot=\"0x0x0\" scale=\"{2}x1x1\" time=\"{3}\" delay=\"0\" loop=\"0\"/>",
						postion, posValue, array [5], array [7]);

					baseList.Add (addXmlValue);

					baseList.Add (string.Format ("<PreWait time=\"{0}\"/>", array [7]));
					return true;
				} else {
					if (postion < 10) {
						baseList.Add ("<Trans time=\"0.3\"/>");
					}
				}
				return true;
			}
			// Face changes only the name and face image (add0) of a slot; array[1] is written as
			// is, so "null" is not emptied here.
			if (array [0] == "Face") {
				string facename = array [3];
				int postion = 0;
				if (array [2] == "L") {
					postion = 0;
				} else {
					if (array [2] == "R") {
						postion = 1;
					} else {
						if (array [2] == "C") {
							postion = 2;
						} else {
							postion = int.Parse (array [2]);
						}
					}
				}
				string addXmlValue = string.Format ("<Sprite_{0} ", postion);

				addXmlValue += string.Format ("name=\"{0}\" add0=\"{1}\" ", array [1], facename);

				addXmlValue += (postion < 10) ? "/>" : "enable=\"false\" />";
				baseList.Add (addXmlValue);
				return true;
			}
			// CharClear empties name, file and face of the slot in array[1] and disables it.
			if (array [0] == "CharClear") {
				int postion = 0;
				if (array [1] == "L") {
					postion = 0;
				} else {
					if (array [1] == "R") {
						postion = 1;
					} else {
						if (array [1] == "C") {
							postion = 2;
						} else {
							postion = int.Parse (array [1]);
						}
					}
				}

				string addXmlValue = string.Format ("<Sprite_{0} ", postion);
				addXmlValue += "name=\"\" file=\"\" add0=\"\" enable=\"false\" />";

				baseList.Add (addXmlValue);
				return true;
			}
			// Shade dims the slot to 0.7 in each colour channel while keeping full alpha.
			if (array [0] == "Shade") {
				int postion = 0;
				if (array [1] == "L") {
					postion = 0;
				} else {
					if (array [1] == "R") {
						postion = 1;
					} else {
						if (array [1] == "C") {
							postion = 2;
						} else {
							postion = int.Parse (array [1]);
						}
					}
				}

				string addXmlValue = string.Format ("<Sprite_{0} ", postion);
				addXmlValue += "color=\"0.7x0.7x0.7x1\" />";

				baseList.Add (addXmlValue);
				return true;
			}
			// Shake adds a shake motion with array[2] as pos and array[3] as time.
			if (array [0] == "Shake") {
				int postion = 0;
				if (array [1] == "L") {
					postion = 0;
				} else {
					if (array [1] == "R") {
						postion = 1;
					} else {
						if (array [1] == "C") {
							postion = 2;
						} else {
							postion = int.Parse (array [1]);
						}
					}
				}

				string addXmlValue = string.Format ("<SpriteM_{0} int=\"shake\" pos=\"{1}\" rot=\"0x0x0\" scale=\"1x1x1\" time=\"{2}\" delay=\"0\" loop=\"0\"/>", postion, array [2], array [3]);
				baseList.Add (addXmlValue);
				return true;
			}
			// Move reads array[1] as in or out, array[2] as slot, array[3] as x scale and array[4]
			// as time; any other direction leaves both position strings empty.
			if (array [0] == "Move") {
				int postion = 0;
				if (array [2] == "L") {
					postion = 0;
				} else {
					if (array [2] == "R") {
						postion = 1;
					} else {
						if (array [2] == "C") {
							postion = 2;
						} else {
							postion = int.Parse (array [2]);
						}
					}
				}
				string inOrOutPosValue = "";
				string prePosValue = "";
				if (array [1] == "in") {
					if (array [2] == "L") {
						inOrOutPosValue = "pos=\"-550x0x0\" color=\"1x1x1x0\" ";
						prePosValue = "pos=\"-400x0x0\" color=\"1x1x1x1\" ";
					}
					if (array [2] == "R") {
						inOrOutPosValue = "pos=\"550x0x0\" color=\"1x1x1x0\" ";
						prePosValue = "pos=\"400x0x0\" color=\"1x1x1x1\" ";
					}
					if (array [2] == "C") {
						inOrOutPosValue = "pos=\"150x0x0\" color=\"1x1x1x0\" ";
						prePosValue = "pos=\"0x0x0\" color=\"1x1x1x1\" ";
					}
				} else {
					if (array [1] == "out") {
						if (array [2] == "L") {
							inOrOutPosValue = "pos=\"-400x0x0\" color=\"1x1x1x1\" ";
							prePosValue = "pos=\"-550x0x0\" color=\"1x1x1x0\" ";
						}
						if (array [2] == "R") {
							inOrOutPosValue = "pos=\"400x0x0\" color =\"1x1x1x1\" ";
							prePosValue = "pos=\"550x0x0\" color=\"1x1x1x0\" ";
						}
						if (array [2] == "C") {
							inOrOutPosValue = "pos=\"0x0x0\" color =\"1x1x1x1\" ";
							prePosValue = "pos=\"150x0x0\" color=\"1x1x1x0\" ";
						}
					}
				}
				// The Sprite tag sets the start state at once and the SpriteM tag eases to the
				// other, e.g. out on L starts at x -550 with alpha 0 and eases to -400 with alpha
				// 1 over array[4] seconds; both tags go into one list entry.
				string addXmlValue = string.Format ("<Sprite_{0} {1}/>", postion, prePosValue);
				addXmlValue += string.Format ("<SpriteM_{0} int=\"easeOutQuart\" {1} rot=\"0x0x0\" scale=\"{2}x1x1\" time=\"{3}\" delay=\"0\" loop=\"0\"/>",
					postion, inOrOutPosValue, array [3], array [4]);

				baseList.Add (addXmlValue);
				return true;
			}
			// CharFree is Char with explicit pos (array[5]), x scale (array[6]) and alpha
			// (array[7]), with no defaults and no motion; abs is still set only for L, R and C.
			if (array [0] == "CharFree") {
				int postion = 0;
				if (array [2] == "L") {
					postion = 0;
				} else {
					if (array [2] == "R") {
						postion = 1;
					} else {
						if (array [2] == "C") {
							postion = 2;
						} else {
							postion = int.Parse (array [2]);
						}
					}
				}
				if (postion < 9) {
					baseList.Add (string.Format ("<SpriteClear_{0}/>", postion));
				}

				string imagePath = "";
				if (array [3] != "null") {
					imagePath = array [3];
				}
				string faceImagePath = "";
				if (array [4] != "noface" && array [4] != "null") {
					faceImagePath = array [4];
				}
				string charName = array [1] == "null" ? "" : array [1];
				string addXmlValue = string.Format ("<Sprite_{0} ", postion);
				addXmlValue += string.Format ("name=\"{0}\" file=\"{1}\" add0=\"{2}\" ", charName, imagePath, faceImagePath);

				addXmlValue += string.Format ("pos=\"{0}\" rot=\"0x0x0\" scale=\"{1}x1x1\" color=\"1x1x1x{2}\" ", array [5], array [6], array [7]);

				if (array [2] == "L") {
					addXmlValue += "abs=\"3\" ";
				}
				if (array [2] == "R") {
					addXmlValue += "abs=\"2\" ";
				}
				if (array [2] == "C") {
					addXmlValue += "abs=\"1\" ";
				}
				addXmlValue += (postion < 10) ? "/>" : "enable=\"false\" />";

				baseList.Add (addXmlValue);
				if (postion < 10) {
					baseList.Add ("<Trans time=\"0.3\"/>");
				}
				return true;
			}
			// MoveFree passes easing (array[2]) and position, x scale, alpha and time (array[3] to
			// array[6]) straight into one motion tag.
			if (array [0] == "MoveFree") {
				int postion = 0;
				if (array [1] == "L") {
					postion = 0;
				} else {
					if (array [1] == "R") {
						postion = 1;
					} else {
						if (array [1] == "C") {
							postion = 2;
						} else {
							postion = int.Parse (array [1]);
						}
					}
				}

				string addXmlValue = string.Format ("<SpriteM_{0} int=\"{1}\" pos=\"{2}\" rot=\"0x0x0\" scale=\"{3}x1x1\" color=\"1x1x1x{4}\" time=\"{5}\" delay=\"0\" loop=\"0\"/>",
					postion, array [2], array [3], array [4], array [5], array [6]);

				baseList.Add (addXmlValue);
				return true;
			}
			// Robot always fills slots 3 and 4: slot 3 gets array[2] as file and slot 4 the same
			// name with z appended. Both share position array[3], alpha array[4] (default 1) and
			// abs array[5] (default 0).
			if (array [0] == "Robot") { //ローボットくんちゃん
				int postion = 3;
				if (postion < 9) {
					baseList.Add (string.Format ("<SpriteClear_{0}/>", postion));
				}

				string imagePath = "";
				if (array [2] != "null") {
					imagePath = array [2];
				}
				string faceImagePath = "";
				string charName = array [1] == "null" ? "" : array [1];
				string addXmlValue = string.Format ("<Sprite_{0} ", postion);
				addXmlValue += string.Format ("name=\"{0}\" file=\"{1}\" add0=\"{2}\" ", charName, imagePath, faceImagePath);

				if (String.IsNullOrEmpty (array [4])) {
					array [4] = "1";
				}
				addXmlValue += string.Format ("pos=\"{0}\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"1x1x1x{1}\" ", array [3], array [4]);
				if (String.IsNullOrEmpty (array [5])) {
					array [5] = "0";
				}
				addXmlValue += string.Format ("abs=\"{0}\" ", array [5]);
				addXmlValue += (postion < 10) ? "/>" : "enable=\"false\" />";

				baseList.Add (addXmlValue);

				int postionR = postion + 1;
				if (postionR < 9) {
					baseList.Add (string.Format ("<SpriteClear_{0}/>", postionR));
				}
				string imagePathR = "";
				if (array [2] != "null") {
					imagePathR = String.Format (array [2] + "z");
				}
				string addXmlValueR = string.Format ("<Sprite_{0} name=\"{1}\" file=\"{2}\" ", postionR, charName, imagePathR);

				addXmlValueR += string.Format ("pos=\"{0}\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"1x1x1x{1}\" ", array [3], array [4]);
				addXmlValueR += string.Format ("abs=\"{0}\" ", array [5]);
				addXmlValueR += (postionR < 10) ? "/>" : "enable=\"false\" />";


				baseList.Add (addXmlValueR);
				if (postionR < 10) {
					baseList.Add ("<Trans time=\"0.3\"/>");
				}
				return true;
			}
			// RobotMove applies one motion (easing array[1], pos array[2], alpha array[3], time
			// array[4]) to both robot slots 3 and 4 so they move together.
			if (array [0] == "RobotMove") { //ローボットくんちゃん
				int postion = 3;
				string addXmlValue = string.Format ("<SpriteM_{0} int=\"{1}\" pos=\"{2}\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"1x1x1x{3}\" time=\"{4}\" delay=\"0\" loop=\"0\"/>", postion, array [1], array [2], array [3], array [4]);

				baseList.Add (addXmlValue);

				int postionR = postion + 1;
				string addXmlValueR = string.Format ("<SpriteM_{0} int=\"{1}\" pos=\"{2}\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"1x1x1x{3}\" time=\"{4}\" delay=\"0\" loop=\"0\"/>", postionR, array [1], array [2], array [3], array [4]);

				baseList.Add (addXmlValueR);

				return true;
			}
			// Unrecognised command; nothing was appended.
			return false;
		}
	}

	/// <summary>
	/// Edits a decoded view in place after parsing; args[0] is the comma-separated option string
	/// and args[1] the ViewControlDataLoad.
	/// </summary>
	[XmlPostDecoderEvent]
	public class XmlTagEvent : XmlPrePostProcessBass
	{

        string backupName = "";

		/// <summary>
		/// Exact, case-sensitive match against each comma-separated item without trimming, so "a,
		/// disabled" does not match "disabled".
		/// </summary>
		private bool CheckOption(string name, string op)
		{
			foreach (string opt in op.Split (',')) {
				if (opt == name) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Works in stages: de-duplicate sprite tags, derive the speaker tag, tag the voice, then,
		/// unless disabled, set the voice channel, window image and face icon. Returns false only
		/// for the disabled option.
		/// </summary>
		public override bool OnProcess(params object[] args)
		{
			string option = (string)args[0];
			ViewControlDataLoad window = (ViewControlDataLoad)args [1];

			// For each visible slot (id below 10), clears the tag of the first hidden slot (id 10
			// or more) with the same tag, so that hidden slot no longer matches the speaker tag in
			// the face search below.
			for (int i = 0; i < window.mainimage.Count; i++) {
				ViewImageData iview = window.mainimage[i];
				if (iview != null) {
					if (iview.id < 10) {
						for (int j = 0; j < window.mainimage.Count; j++) {
							ViewImageData jview = window.mainimage[j];
							if (jview != null) {
								if (jview.id >= 10) {
									if (iview.tag == jview.tag) {
										jview.tag = "";
										break;
									}
								}
							}
						}
					}
				}
			}


			string tag = "";
			// A speaker name with no tag takes the name as its tag, but only when charDB contains
			// the name.
			if (!string.IsNullOrEmpty (window.window.name)) {
				if (string.IsNullOrEmpty (window.window.tag)) {
					if (_xdb.charDB.ContainsKey (window.window.name)) {
						window.window.tag = window.window.name;
					}
				}
			}
			tag = window.window.tag;



			// The voice is tagged even when the disabled option is set, since that check comes
			// later.
			if (!string.IsNullOrEmpty (window.audio.voice.file)) {
				window.audio.voice.tag = tag;
			}



			// Everything after this is skipped by disabled, and each later stage has its own
			// !option to skip just that stage.
			if (CheckOption ("disabled", option)) {
				return false;
			}
			//ボイスチャンネル
			if (!CheckOption ("!voicechannel", option)) {
				// Every voicechannelDB key found in the voice file name sets the channel from its
				// first entry, so with several matches the last in dictionary order wins; that
				// entry must be a boxed int for the cast.
				foreach (string keys in _xdb.voicechannelDB.Keys) {
					if (window.audio.voice.file.Contains (keys)) {
						object[] vlist = _xdb.voicechannelDB [keys];
						window.audio.voice.channel = (int)vlist [0];
					}
				}
			}

			//ウインドウの自動設定
			if (!CheckOption ("!window", option)) {
				// Unless !window is given, an enabled window gets window image 0 whether or not a
				// speaker tag exists.
				if (window.window_enable) {
                        if (!string.IsNullOrEmpty(tag))
                        {
                            window.window.windowimage = 0;
                         }
                        else
                        {
                            window.window.windowimage = 0;
                        }
				}
			}
			//顔アイコンの自動設定
			if (!CheckOption ("!face", option)) {
				if (window.window_enable) {
					// Finds the first sprite whose non-empty tag equals the speaker tag and
					// records whether its x scale is positive, which decides the icon's mirroring.
					bool scale_dir = false;
					ViewImageData dir_eimg = null;
					for (int i = 0; i < window.mainimage.Count; i++) {
						ViewImageData img = window.mainimage [i];
						if (img != null && img.tag != "" && img.tag == tag) {
							dir_eimg = window.mainimage [i];
							scale_dir = (window.mainimage [i].transform.scale.x > 0.0f);
							break;
						}
					}
					// With a face icon already enabled, its position and size come from faceDB,
					// keyed by the icon file name without extension; entries hold x, y and scale
					// as boxed floats.
					if (window.window.faceimage_enable) {
						window.window.face.tag = tag;
						string file = Path.GetFileNameWithoutExtension (window.window.face.image);
						if (_xdb.faceDB.ContainsKey (file)) {
							object[] vals = _xdb.faceDB [file];
							window.window.face.transform.position.Set ((float)vals [0], (float)vals [1], 0);
							// x_dir keeps the icon's current x scale unless a matching sprite
							// exists, then it is 1 or -1, e.g. entry scale 0.8 with a
							// negative-scale sprite gives (-0.8, 0.8, -1).
							float x_dir = window.window.face.transform.scale.x;
							if (dir_eimg != null) {
								x_dir = scale_dir ? 1 : -1;
							}
							window.window.face.transform.scale.Set ((float)vals [2] * x_dir, (float)vals [2], x_dir);
						}
					} else {
						// Without an enabled icon, the icon is cleared and, if a matching sprite
						// exists, rebuilt from that sprite's images and enabled; otherwise it
						// stays empty.
						window.window.face.image = "";
						window.window.face.addimage [0] = "";
						window.window.face.addimage [1] = "";
						if (dir_eimg != null) {
							string file = Path.GetFileNameWithoutExtension (dir_eimg.image);
							if (_xdb.faceDB.ContainsKey (file)) {
								object[] vals = _xdb.faceDB [file];
								window.window.face.transform.position.Set ((float)vals [0], (float)vals [1], 0);
								float x_dir = (scale_dir ? 1 : -1);
								window.window.face.transform.scale.Set ((float)vals [2] * x_dir, (float)vals [2], x_dir);
							}

							window.window.face.image = dir_eimg.image;
							window.window.face.addimage[0] = dir_eimg.addimage[0];
							window.window.face.addimage[1] = dir_eimg.addimage[1];

							window.window.face.tag = tag;
							window.window.faceimage_enable = true;
						}
					}
				}
			}
			// Reached whenever the disabled option is absent.
			return true;
		}
	}
}
