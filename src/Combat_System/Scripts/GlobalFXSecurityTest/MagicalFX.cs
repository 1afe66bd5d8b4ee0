using SimpleJSON;
using UnityEngine;
using UnityEngine.Rendering;
using DG.Tweening;

namespace MagicalFX
{
	public enum SpawnMode {
		Static,
		OnDirection
	}

}
