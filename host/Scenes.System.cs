// The system screens that every part uses: the movie node's scene, the help pages (additive) and the
// prefab of the information cut-in that CoreSystem/InformationCutin instantiates.
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.StandIn;

namespace Host
{
	public static partial class Scenes
	{
		static partial void RegisterSystem()
		{
			Add("MoviePlay", Movie);
			Engine.Scenes["HelpScene"] = Help;
			Engine.Prefabs["InformationCutin/cutwin"] = () =>
			{
				var go = new GameObject("cutwin");
				go.AddComponent<CanvasGroup>();
				go.AddComponent<InfoCutwinView>();
				return go;
			};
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
	}
}
