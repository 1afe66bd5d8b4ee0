/*
 * Fills four unit blocks from a character's unit list, passing each block the entry at its index,
 * or null when the list is shorter.
 */
using System;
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
	/// UnitListを表示する
	///
	public class CharaListUnitHandler : CoreMonoBehaviour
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

		public void ViewData( StatusData sd )
		{
			if ( sd != null )
			{
				// The loop always runs four times, so the serialized array must hold at least four
				// blocks. With two units, blocks 2 and 3 receive null.
				for( int n=0; n<4;n++ )
				{
					if ( n < sd.unitlist.Count )
					{
						_unitList[n].SetData(sd.unitlist[n]);
					}else{
						_unitList[n].SetData(null);
					}
				}
			}
		}
	}
}
