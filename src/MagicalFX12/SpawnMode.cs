/*
 * Declares SpawnMode for MagicalFX12, a type distinct from the other SpawnMode enums.
 */
using UnityEngine;
using DG.Tweening;

namespace MagicalFX12
{
	public enum SpawnMode {
		Static,
		OnDirection
	}

}
