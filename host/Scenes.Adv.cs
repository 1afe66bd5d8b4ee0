// The ADV scene: AdvViews, where the story's scenarios are played (AdventureControl and the UI, message
// window, stage sprites, choices, log and system buttons that it and its hooks find).
using CoreSystem.AdvSystem;
using TMPro;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static partial void RegisterAdv()
		{
			Add("AdvViews", AdvViews);
		}

		/// AdvViews: "PlayerSettingXml" names the scenario played when the scene is started by itself (the
		/// editor's start, with dummy data); "AdvCanvas" holds AdventureControl and AdventureUiControl, and
		/// under it the message window (a click on it goes on), the stage's sprites (Stage/Sprite{0..9},
		/// Stage/BgSprite{0..5}), the choices (Select/select{0..3}), the log and "SystemButton" with
		/// SystemButtonHandler and its buttons.
		static void AdvViews()
		{
			Hold(new GameObject("PlayerSettingXml").AddComponent<PlayerSettingXml>(), "m_filename", "s0000");
			AdventureControl c = Canvas<AdventureControl>("AdvCanvas");
			AdventureUiControl ui = c.gameObject.AddComponent<AdventureUiControl>();
			Hold(c, "_ui", ui);
			Child<CanvasGroup>(c.transform, "MessageWindow");
			Sprite(Child<WindowHandler>(c.transform, "MessageWindow").transform, "FaceCamera/FaceSprite");
			for (int i = 0; i < 10; i++) Sprite(c.transform, "Stage/Sprite" + i);
			for (int i = 0; i < 6; i++) Sprite(c.transform, "Stage/BgSprite" + i);
			for (int i = 0; i < 4; i++) Child<TextMeshProUGUI>(c.transform, "Select/select" + i + "/Text");

			SystemButtonHandler sb = Child<SystemButtonHandler>(c.transform, "SystemButton");
			Hold(sb, "_control", c);
			Hold(sb, "_ui", ui);
			Click(c, "MessageWindow", 1, sb.OnClick);
			Buttons(sb, "", sb.OnWindowHide, sb.OnSaveShow, sb.OnLoadShow, sb.OnQuickSave, sb.OnQuickLoad, sb.OnOptionShow,
				sb.OnLogShow, sb.OnLogShowSelect);
			HelpButton(sb, "OnHelpManuScene", "adv", sb.OnHelpManuScene);
		}

		/// A sprite of the stage (MoveHandler draws it on its SpriteRenderer, SpriteFxHandler sets its effects).
		static void Sprite(Transform parent, string path)
		{
			Child<SpriteRenderer>(parent, path);
			Child<MoveHandler>(parent, path);
			Child<SpriteFxHandler>(parent, path);
		}

	}
}
