/*
 * Abstract ScriptableObject whose subclasses supply the three IGameStarterCallback steps: awake,
 * load and start.
 */
using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// タイトル以外のシーンから始める時のダミーデータの基底(ScriptableObject)。
	/// </summary>
	public abstract class DummyDataSetBase : ScriptableObject, IGameStarterCallback
	{
		public	abstract	void	AwakeCallBack();
		public	abstract	void	LoadCallBack();
		public	abstract	void	StartCallBack();
	}
}
