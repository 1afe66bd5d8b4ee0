/*
 * Asset that holds a list of asset bundle names in its mount field, edited as a ScriptableObject.
 */
using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// シーンの間マウントしておくアセットバンドルの一覧(Resources/AssetBundlePreMount)。
	/// </summary>
	public class AssetBundlePreMountObject : ScriptableObject
	{
		public	string[]	mount;
	}
}
