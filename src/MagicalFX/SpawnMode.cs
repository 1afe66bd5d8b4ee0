/*
 * Declares SpawnMode for MagicalFX, with Static = 0 and OnDirection = 1.
 */
using UnityEngine;
using DG.Tweening;

namespace MagicalFX
{
	public enum SpawnMode {
		Static,
		OnDirection
	}

}
