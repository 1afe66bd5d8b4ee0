/*
 * Fills four unit blocks from a list, writing each entry into both the block's expander data and
 * its display. Both are cleared for missing entries or a null list. CheckData asks each block's
 * UnitSetInfoReceiver whether its data matches a given stack object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;
using static FunctionSets.StatusJunction;
using TMPro;
using DG.Tweening;

namespace UnitScene
{
	////
	/// CharaUnitを表示する
	///
	public class CharaUnitHandler : CoreMonoBehaviour
	{
		[SerializeField, SetComponent("Block{0}",4)]
		private UnitListBlockCharaHandler[] _unitList;

		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{

		}

		public void ViewData( List<StatusData> sd )
		{
			if ( sd != null )
			{
				// With one unit, block 0 receives it and blocks 1 to 3 are cleared.
				for( int n=0; n<4;n++ )
				{
					if ( n < sd.Count )
					{
						// Expander data is optional on a block, and the display is updated
						// regardless.
						if ( _unitList[n].expanderData != null )
						{
							_unitList[n].expanderData.Set(sd[n]);
						}
						_unitList[n].SetData(sd[n]);
					}else{
						if ( _unitList[n].expanderData != null )
						{
							_unitList[n].expanderData.Clear();
						}
						_unitList[n].SetData(null);
					}
				}
			}else{
				ViewClear();
			}
		}

		public void ViewClear()
		{
			for( int n=0; n<4;n++ )
			{
				_unitList[n].SetData(null);
				if ( _unitList[n].expanderData != null )
				{
					_unitList[n].expanderData.Clear();
				}
			}
		}

		/// <summary>
		/// Stops asking once any block matches, so the result is true if at least one block with a
		/// receiver matches. Blocks without a receiver are skipped.
		/// </summary>
		public bool CheckData( object stack )
		{
			bool b = false;
			for( int n=0; n<4;n++ )
			{
				var uunt = _unitList[n].GetComponent<UnitSetInfoReceiver>();
				if ( uunt != null && !b )
				{
					b = uunt.CheckEqualsStack(stack,uunt.Data);
				}
			}
			return b;
		}
	}

  }
