/*
 * Marks a class for RootManager to create at startup; the class must derive from RootManagerEvent
 * and have a parameterless constructor.
 */
using System;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// ノードから呼べる関数を持つイベントクラスの印。
	/// RootManager は起動時にこの印の付いたクラスを生成し、ノードの関数呼び出し先に加える。
	/// </summary>
	[AttributeUsage( AttributeTargets.Class )]
	public class RootManagerEventAttribute : Attribute
	{
		public RootManagerEventAttribute()
		{
		}
	}
}
