using UnityEngine;
using FunctionSets;
using ItemListInfo;
using CoreSystem.Expander;

using DataSet;

namespace ShopScene
{
	public class ItemInfo2Handler : ItemListInfo.ItemInfoHandler
	{
		/// <summary>
		/// Starts as an empty ItemsData rather than null, so it is never null until reassigned.
		/// </summary>
		public ItemsData _baseItem = new ItemsData();

		//===============================================================================
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}


	}
}
