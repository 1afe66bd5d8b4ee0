/*
 * Shows a base character with its unit slots and relays unit assignment actions. Choosing a base
 * character shows it and reloads the unit list for its id. Set events report the target slot
 * position together with the chosen status. Reject events report a slot index with null. The info
 * panel is hidden after a base character change and after a reject.
 */
using System;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;
using static FunctionSets.StatusJunction;
using TMPro;
using DG.Tweening;
using UnityEngine.Events;

namespace UnitScene
{
	////
	/// UnitListを表示する
	///
	public class CharaUnitShiftHandler : CoreMonoBehaviour
	{
		[Serializable] public class HandlerEvent: UnityEvent<int,object>{}

		[SerializeField,SetComponent("chara")] protected CharaSingleHandler _chara;
		[SerializeField,SetComponent("chara")] protected CharaUnitHandler _unit;
		[SerializeField] protected UnitInfoHandler _infoHandler;
		[SerializeField] protected UnitListHandler _unitList;

		[SerializeField] HandlerEvent _OnSetEvent;
		[SerializeField] HandlerEvent _OnRejectEvent;

		void Awake()
		{
			// Starts with an empty view and the info panel hidden.
			ViewClear();
			_infoHandler.OnHide();
		}

		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{

		}

		public void ViewData( StatusData sd )
		{
			if ( sd != null )
			{
				if ( _chara != null )
				{
					_chara.gameObject.SetActive(true);
					_chara.ViewData(sd);
				}
				if ( _unit != null )
				{
					_unit.ViewData(sd.unitlist);
				}
			}else{
				ViewClear();
			}
		}

		public void ViewClear()
		{
			if ( _chara != null )
			{
				_chara.gameObject.SetActive(false);
			}
			if ( _unit != null )
			{
				_unit.ViewData(null);
			}
		}

		public void OnSetBaseChara( object da )
		{
			if ( da != null )
			{
				// The payload is cast directly, so it has to be a StatusData.
				var sd = (StatusData)da;
				ViewData(sd);
				_infoHandler.OnHide();
				
				// The id is set before the reload, so the reload works with the newly chosen
				// character.
				_unitList.charaID = sd.id;
				_unitList.GetItemsDataPage();
			}else{
				ViewClear();
				_infoHandler.OnHide();
			}
		}

		public void OnSetEvent( ButtonEventData e )
		{
			// The second expander entry holds the status to assign. When that entry is empty, no
			// event is raised.
			if ( !e.expanderData[1].IsNull )
			{
				var sd = e.expanderData[1].Get<StatusData>();
				// The slot position comes from the receiver on the clicked object.
				var cc = e.selectTarget.GetComponent<UnitSetInfoReceiver>();
				_OnSetEvent?.Invoke(cc.pos, sd);
			}
		}

		public void OnRejectEvent( int n )
		{
			// Passes null as the payload, because a rejection carries only the slot index.
			_OnRejectEvent?.Invoke(n, null);
			_infoHandler.OnHide();
		}
	}
}
