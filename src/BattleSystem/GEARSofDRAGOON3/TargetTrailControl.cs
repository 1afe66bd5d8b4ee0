using UnityEngine;

namespace BattleSystem.GEARSofDRAGOON3
{
	/// <summary>
	/// 攻撃対象へ伸びる軌跡の表示 (BattleControl.trail)。
	/// </summary>
	public class TargetTrailControl : MonoBehaviour
	{
	}
}
