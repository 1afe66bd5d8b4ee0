/*
 * Extends the map target with a town-edit component bound by the "town" key and a NumberSprite
 * reference.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
namespace MapScene{
	public class MapTarget2EditHandler : MapTarget2Handler
	{

		[SetComponent("town")] public TargetTown2EditHandler townsEdit;
		[SerializeField]
		public NumberSprite numberSprite = null;
		void Awake ()
		{
		}

		void Start ()
		{
		}

		void Update ()
		{
		}
	}
}
