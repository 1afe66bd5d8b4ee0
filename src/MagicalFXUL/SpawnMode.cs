/*
 * Declares SpawnMode for MagicalFXUL, a type distinct from the other SpawnMode enums.
 */
using UnityEngine;
using DG.Tweening;


namespace MagicalFXUL
{
	public enum SpawnMode {
		Static,
		OnDirection
	}

}
