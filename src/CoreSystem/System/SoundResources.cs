/*
 * ScriptableObject holding shared system sound clips. PlayTick2 sends the Tick2 clip straight to
 * SoundManager5's system channel.
 */
using UnityEngine;
using CoreSystem.SoundManager;

namespace CoreSystem
{
	/// <summary>
	/// 画面共通のシステム音の組(Resources/SoundResources)。
	/// </summary>
	public class SoundResources : ScriptableObject
	{
		public	AudioClip	Tick;
		public	AudioClip	Tick2;
		public	AudioClip	Close;

		public	void	PlayTick2()
		{
			SoundManager5.Instance.PlaySystem(Tick2);
		}
	}
}
