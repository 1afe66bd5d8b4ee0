/*
 * Marks the classes AdventureDataModel creates as event handlers; they must derive from
 * AdvEventUserBase and have a parameterless constructor.
 */
using System;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// シナリオから呼べる関数を持つアドベンチャーイベントクラスの印。
	/// </summary>
	[AttributeUsage( AttributeTargets.Class )]
	public class AdvEventUserClassAttribute : Attribute
	{
		public AdvEventUserClassAttribute()
		{
		}
	}
}
