// The system screens that every part uses: the movie node's scene, the help pages (additive), the
// information cut-ins and the message log on "CoreSystem/InformationCutin", and the prefabs they instantiate.
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.StandIn;

namespace Host
{
	public static partial class Scenes
	{
		static partial void RegisterSystem()
		{
			Add("MoviePlay", Movie);
			Engine.Scenes["HelpScene"] = Help;
			Prefab<InfoCutwinView>("cutwin");
			Prefab<InfoCutinView>("cut1");
			Prefab<InfoCutinView>("cut2");
			Prefab<InfoCutinView>("cutfix");
			Prefab<InformationLogHandler>("InformationLogLine");
		}

		/// A prefab of Resources/InformationCutin: a faded panel (CanvasGroup) with its view.
		static void Prefab<T>(string name) where T : Component
		{
			Engine.Prefabs["InformationCutin/" + name] = () =>
			{
				var go = new GameObject(name);
				go.AddComponent<CanvasGroup>();
				go.AddComponent<T>();
				return go;
			};
		}

		/// "CoreSystem/InformationCutin": the cut-ins (InformationCutinControl) and, on its child, the message log
		/// (InformationLogControl), whose line is the prefab that its scene named.
		static void InformationCutin(Transform core)
		{
			Child<InformationCutinControl>(core, "InformationCutin");
			InformationLogControl log = Child<InformationLogControl>(core, "InformationCutin/InformationLog");
			Hold(log, "m_LogLine", Resources.Load<GameObject>("InformationCutin/InformationLogLine"));
		}

		/// MoviePlay: the movie plays on a screen with no raycaster of its own, so that a click on it reaches
		/// CoreModalControl (any key or click skips the wait) while the control keeps its input locked.
		static void Movie()
		{
			var go = new GameObject("MoviePlay");
			go.AddComponent<Canvas>();
			MoviePlayControl c = go.AddComponent<MoviePlayControl>();
			Click(c, "Screen", 1, c.OnPointerClick);
		}

		/// HelpScene (additive, no "CoreSystem" object): its root of the same name holds HelpControl, which
		/// CoreModalControl.LoadScene finds by that name; the page buttons sit on the page panel.
		static void Help()
		{
			HelpControl c = Canvas<HelpControl>("HelpScene");
			Click(c, "Stage/panel/OnNextDone", 1, c.OnNextDone);
			Click(c, "Stage/panel/OnRevDone", 1, c.OnRevDone);
			Click(c, "Stage/panel/HelpCancelButton", 1, c.OnCloseDone);
		}

		/// A screen's help button as its scene held it: HelpSceneMode with the screen's help name (its serialized
		/// _name, a key of TextResource/system_help: "town", "map", "adv") sets the pages and opens the HelpScene,
		/// then the menu's own handler (OnHelpManuScene) runs. For the town's, the map's and the ADV's menus.
		public static void HelpButton(Component menu, string path, string help, UnityAction<ButtonEventData> handler)
		{
			HelpSceneMode mode = Child<HelpSceneMode>(menu.transform, path);
			Hold(mode, "_name", help);
			Click(menu, path, 1, mode.OnHelpScene);
			Child<ButtonExpander>(menu.transform, path).AddClick(handler);
		}
	}
}
