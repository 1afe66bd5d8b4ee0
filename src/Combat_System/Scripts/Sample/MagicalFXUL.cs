using SimpleJSON;
using UnityEngine;
using UnityEngine.Rendering;
using DG.Tweening;


namespace MagicalFXUL
{
	public enum SpawnMode {
		Static,
		OnDirection
	}

}
