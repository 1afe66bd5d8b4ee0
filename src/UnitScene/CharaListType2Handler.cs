/*
 * Shows a character's active skills on a row of card slots. Each card is enabled only when the
 * skill list has an entry at its index, and each enabled card is given that entry to display.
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
	/// CharaListType2を表示する
	///
	public class CharaListType2Handler : CoreMonoBehaviour
	{
		[SerializeField, SetComponent("card{0}",8)]
		private CharaListCardHandler[] _cards;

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
				Debug.Log("sd.activeskilllist = "+sd.activeskilllist.Count);
				if ( _cards.Length > 0 )
				{
					for( int n=0; n<_cards.Length;n++ )
					{
						// Slots beyond the skill count are hidden. For example, with 3 skills
						// cards 0 to 2 show them and every later card is deactivated.
						var cb = n < sd.activeskilllist.Count;
						_cards[n].gameObject.SetActive(cb);
						if ( cb )
						{
							_cards[n].ViewData(sd.activeskilllist[n]);
						}
					}
				}
			}
		}
	}
}
