/*
 * Asset holding the window sprite and name plate sprite arrays, created from the
 * CoreSystem/AdvImageObject menu.
 */
using UnityEngine;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// アドベンチャーのウィンドウ画像と名札画像の表。
	/// </summary>
	[CreateAssetMenu(menuName = "CoreSystem/AdvImageObject")]
	public class AdvImageObject : ScriptableObject
	{
		public Sprite[] windowImage;
		public Sprite[] namePlate;
	}
}
