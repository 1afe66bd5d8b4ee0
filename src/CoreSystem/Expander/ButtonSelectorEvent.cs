using System;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
	/// <summary>
	/// セレクターの変更イベント(オブジェクト名, 値)
	/// </summary>
	[Serializable]
	public class ButtonSelectorEvent : UnityEvent<string, float>
	{
	}
}
