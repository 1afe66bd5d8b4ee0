// Stand-in for UnityEngine.Events (UnityAction, UnityEvent with 0, 1 and 2 arguments): listeners added at
// run time and called in order by Invoke. A clone keeps only the listeners that call a method of an Object
// (they stand for the persistent listeners of a scene or prefab), pointed at the cloned Object (Cloner). Written from the game's callers; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	[Serializable]
	public class UnityEvent
	{
		[NonSerialized] readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}

	[Serializable]
	public class UnityEvent<T0>
	{
		[NonSerialized] readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
		}
	}

	[Serializable]
	public class UnityEvent<T0, T1>
	{
		[NonSerialized] readonly List<UnityAction<T0, T1>> listeners = new List<UnityAction<T0, T1>>();

		public void AddListener(UnityAction<T0, T1> call) { listeners.Add(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke(T0 arg0, T1 arg1)
		{
			foreach (UnityAction<T0, T1> call in listeners.ToArray()) call(arg0, arg1);
		}
	}
}
