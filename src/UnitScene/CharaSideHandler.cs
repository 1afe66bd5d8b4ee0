/*
 * Shows the first five characters of a freshly fetched status list in five side slots. Unused
 * slots are sent null so that they clear themselves.
 */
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
	/// CharaSideを表示する
	///
	public class CharaSideHandler : CoreMonoBehaviour
	{
		[SerializeField, SetComponent("Block{0}",5)]
		private CharaSingleHandler[] _chara;

		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{

		}

		public void GetItemsData()
		{
		}

		public void UpdateSetData()
		{
			// Fetches a new list on every call instead of keeping one. A null result clears all
			// five slots.
			var useot = new StatusJunctionFunction().GetCharaStatusList();
			if ( useot != null )
			{
				for( int n=0; n<5;n++ )
				{
					// With three characters, slots 3 and 4 receive null.
					_chara[n].ViewData(n < useot.Count ? useot[n] : null);
				}
			}else{
				ClearData();
			}
		}

		public void ClearData()
		{
			for( int n=0; n<5;n++ )
			{
				_chara[n].ViewData(null);
			}
		}
	}
}
