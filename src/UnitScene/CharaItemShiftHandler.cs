/*
 * Shows one character and its equipment, and passes equip and unequip requests on through two
 * serialized UnityEvents. ViewData fills the character view and the equipment block from a
 * StatusData, or hides and clears them on null, which Awake also does first. OnSetBaseChara is the
 * untyped entry point, and both it and OnRejectEvent also hide the info panel.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;
using ItemListInfo;

namespace UnitScene
{
	////
	/// キャラの装備の付け替え
	///
	public class CharaItemShiftHandler : CoreMonoBehaviour
	{
		[Serializable] public class HandlerEvent : UnityEvent<object> { }

		[SerializeField] protected CharaSingleHandler _chara;
		[SerializeField] protected ItemImageBlockHandler _equip;
		[SerializeField] protected ItemInfoHandler _infoHandler;

		/// <summary>
		/// 装備がドロップされた時(ドロップされた ItemsData)
		/// </summary>
		[SerializeField] HandlerEvent _OnSetEvent;
		/// <summary>
		/// 装備を外す時
		/// </summary>
		[SerializeField] HandlerEvent _OnRejectEvent;

		void Awake()
		{
			ViewClear();
		}

		public void ViewData(StatusData sd)
		{
			if (sd != null)
			{
				if (_chara != null)
				{
					_chara.gameObject.SetActive(true);
					_chara.ViewData(sd);
				}
				if (_equip != null)
				{
					_equip.ViewData(sd.equip);
				}
			}
			else
			{
				ViewClear();
			}
		}

		public void ViewClear()
		{
			if (_chara != null)
			{
				_chara.gameObject.SetActive(false);
			}
			if (_equip != null)
			{
				_equip.ViewData(null);
			}
		}

		public void OnSetBaseChara(object da)
		{
			// A null argument clears the view, but an object that is not a StatusData makes the
			// cast throw.
			ViewData((StatusData)da);
			_infoHandler.OnHide();
		}

		public void OnSetEvent(ButtonEventData e)
		{
			if (!e.expanderData[1].IsNull)
			{
				_OnSetEvent?.Invoke(e.expanderData[1].Data);
			}
		}

		public void OnRejectEvent()
		{
			_OnRejectEvent?.Invoke(null);
			_infoHandler.OnHide();
		}
	}
}
