/*
 * Turns two successive button picks into a swap request. The first click marks a slot, clicking
 * the same slot again unmarks it, and clicking a different slot raises the event with both indices
 * and clears the mark. Update redraws each button's check mark from the marked index every frame.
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
	/// CharaPartyを表示する
	///
	public class CharaPartyHandler : CoreMonoBehaviour
	{
		[Serializable] public class CharaPartyHandlerEvent: UnityEvent<int,int>{}

		[SerializeField] private ButtonExpander[] _buttons;
		[SerializeField] private CharaPartyHandlerEvent _OnSetEvent;

		/// <summary>
		/// -1 means no slot is marked. The field is static, so every instance shares the same mark
		/// and it outlives any single component.
		/// </summary>
		static int _stack = -1;

		void Awake()
		{
		}

		void Start()
		{
			for( int n=0;n<_buttons.Length;n++ )
			{
				_buttons[n].buttonIndex = n;
				_buttons[n].AddClick(OnSelect);
			}
		}

		// Update is called once per frame
		void Update()
		{
			UpdateCheck();
		}

		void UpdateCheck()
		{
			for( int n=0;n<_buttons.Length;n++ )
			{
				var cb = _buttons[n].buttonIndex == _stack;
				// Toggles only when the state differs, so the check is not re-set on every frame.
				if ( _buttons[n].CheckTarget.gameObject.activeSelf != cb )
				{
					_buttons[n].SetActiveCheck( cb );
				}
			}
		}

		/// <summary>
		/// Example: picking 2 then 5 invokes the event with (2,5) and clears the mark. Picking 2
		/// then 2 only clears it.
		/// </summary>
		protected void SetDataStack( int data )
		{
			if (_stack == data){
				_stack = -1;
			} else if (_stack == -1)
			{
				_stack = data;
			}else
			{
				
				_OnSetEvent?.Invoke(_stack,data);
				Debug.Log(StringExtensions.Red("set data!!!!!!!"));
				_stack = -1;
			}
		}

		public void OnSelect( ButtonEventData e )
		{
			SetDataStack(e.buttonIndex);
		}
	}
}
