/*
 * ResetFramerate sets Application.targetFrameRate back to 60.
 */
using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// 画面設定。
	/// </summary>
	public static class FullScreenSet
	{
		const	int		FRAMERATE = 60;

		/// フレームレートを既定に戻す
		public	static	void	ResetFramerate()
		{
			Application.targetFrameRate = FRAMERATE;
		}
	}
}
