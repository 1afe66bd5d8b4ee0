/*
 * Gives the CoreSystem screens a find-or-build way to get their UI parts, so a screen works both
 * when its objects are already laid out in the scene and when nothing exists yet. FindOrCreate
 * locates a screen component under the "CoreSystem" object. Child, Get, Text, Button and Toggle
 * build a panel's part tree by name, reusing any child or component already there and adding only
 * what is missing.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CoreSystem
{
	/// <summary>
	/// CoreSystem の画面(ダイアログ、セーブ/ロード、オプション)が自分の部品を用意する手段。
	/// シーンに部品があればそれを使い、なければ作る。
	/// </summary>
	internal static class CoreScreenParts
	{
		/// "CoreSystem" 以下の画面を取得する。なければ "CoreSystem/name" を作る
		public	static	T	FindOrCreate<T>(string name) where T : Component
		{
			// The search is by type across the children of "CoreSystem", including inactive ones;
			// name is used only when a new object has to be made.
			GameObject core = GameObject.Find("CoreSystem");
			T c = null;
			if (core != null)
			{
				c = core.GetComponentInChildren<T>(true);
			}
			if (c == null)
			{
				GameObject go = new GameObject(name);
				// Without a "CoreSystem" object the new screen stays at the scene root.
				if (core != null)
				{
					go.transform.SetParent(core.transform, false);
				}
				c = go.AddComponent<T>();
				CDebug.Logx(CDEnum.CORE, "CoreScreenParts.Create({0})", name);
			}
			return c;
		}

		/// 子を取得する。なければ作る
		public	static	GameObject	Child(Transform parent, string name)
		{
			// Transform.Find with a plain name looks only among direct children.
			Transform t = parent.Find(name);
			if (t != null)
			{
				return t.gameObject;
			}
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent, false);
			return go;
		}

		/// コンポーネントを取得する。なければ付ける
		public	static	T	Get<T>(GameObject go) where T : Component
		{
			T c = go.GetComponent<T>();
			if (c == null)
			{
				c = go.AddComponent<T>();
			}
			return c;
		}

		public	static	Text	Text(Transform parent, string name)
		{
			return Get<Text>(Child(parent, name));
		}

		/// ボタン(子 "Text" に文字)
		public	static	Button	Button(Transform parent, string name, string label, UnityAction call)
		{
			GameObject go = Child(parent, name);
			Button bt = Get<Button>(go);
			Text(go.transform, "Text").text = label;
			// Each call adds another listener, so calling this twice for the same button makes one
			// click run the action twice.
			bt.onClick.AddListener(call);
			return bt;
		}

		/// トグル(子 "Label" に文字)
		public	static	Toggle	Toggle(Transform parent, string name, string label)
		{
			GameObject go = Child(parent, name);
			Toggle tg = Get<Toggle>(go);
			Text(go.transform, "Label").text = label;
			return tg;
		}
	}
}
