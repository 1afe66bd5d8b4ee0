/*
 * Calls the base UpdateCheck every frame to watch an item slot. When a cleared stack held the same
 * item as the current data, it tells the bound CharaItemShiftHandler to reject.
 */
using UnityEngine;
using CoreSystem;
using FunctionSets;

using UnitScene;

namespace ShopScene
{
	public class ItemSetInfoReceiver : InfoReceiverBase
	{
		//-------------------------------------------------------------------------------
		[SerializeField] CharaItemShiftHandler		_OnRejectEvent;

		//===============================================================================
		void Awake()
		{
		}
		
		//===============================================================================
		// Use this for initialization
		void Start () {
		
		}
		
		//===============================================================================
		// Update is called once per frame
		void Update () {

			//	情報の更新
			UpdateCheck( );

		}
	
		//-------------------------------------------------------------------------------
		public override bool CheckEqualsStack( object stack, object data )
		{
			// Both casts throw when given anything other than ItemsData. A null on either side
			// yields false, so a missing item never matches.
			ItemsData sh = (ItemsData)stack;
			ItemsData da = (ItemsData)data;
			bool ap = false;
			
			if ( sh != null && da != null ) {
				ap = ( sh.id == da.id );
			}

			return ap;
		}


		//-------------------------------------------------------------------------------
		protected override void OnClearStack( object stack, object data )
		{
			// Matching uses the id alone, so two objects with the same id count as the same item.
			if ( CheckEqualsStack( stack, data ) ) {
				if ( _OnRejectEvent != null ) {
					_OnRejectEvent.OnRejectEvent();
				}
			}
		}
	}
}
