/*
 * The enhance and socket panel of the atelier. It adds a run counter to the shared cost display.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;

namespace ShopScene
{
	/// <summary>
	/// アトリエの強化・ソケット増設
	/// </summary>
	public class EnchantHandler : AtelierCostHandler
	{
		/// <summary>
		/// 実行回数
		/// </summary>
		[SerializeField] private ValueCountUpDownControl _count;
		public ValueCountUpDownControl count { get { return _count; } }
	}
}
