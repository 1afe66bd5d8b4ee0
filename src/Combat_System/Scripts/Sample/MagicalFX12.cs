using SimpleJSON;
using UnityEngine;
using UnityEngine.Rendering;
using DG.Tweening;

namespace MagicalFX12
{
	public enum SpawnMode {
		Static,
		OnDirection
	}

}
