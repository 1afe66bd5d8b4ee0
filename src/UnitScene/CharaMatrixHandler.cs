/*
 * Drives the character grid and its info panel. GetItemsData fetches the status list, and SetData
 * spreads it over the grid cells in order and then refreshes the panel. GetItemsDataPage also
 * re-points the panel's stacked character to the matching entry in the fresh list. SetFirstStack
 * stacks the first non-null entry when nothing is stacked yet. dataList is read by the other
 * methods, so GetItemsData has to run first.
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
using Unity.Mathematics;

namespace UnitScene
{
	////
	/// Matrixを表示する
	///
	public class CharaMatrixHandler : CoreMonoBehaviour, IListBlock
	{
		[SerializeField] public CharaInfo2Handler dataInfo;
		public StatusJunction.StatusDataList dataList;

		[SerializeField, SetComponent("List")] private ValueGameObjectListControl _blocks;

		void Awake()
		{
			// The panel starts hidden until data is loaded.
			dataInfo.OnHide();
		}

		private void OnDestroy()
		{
		}
		
		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{

		}

		public void StartSetData()
		{
			GetItemsData();
			SetData();
		}

		public void GetItemsDataPage()
		{
			GetItemsData();
			SetData();
			// The stacked item comes from the previous list, so it is matched by id to find its
			// replacement object. If no entry matches, the stack is left unchanged.
			var oc = dataInfo.GetStackData<StatusData>();
			if ( oc != null )
			{
				var tt = dataList.Find((a)=>{
					return a != null && a.id == oc.id;
				});
				if ( tt != null )
				{
					dataInfo.SetShowStack(tt);
				}
			}
		}


		public void GetItemsData()
		{
			var sjf = new StatusJunctionFunction();
			dataList = sjf.GetCharaStatusList();
		}

		public StatusData GetNewItems( string id )
		{
			return dataList.Find((a)=>{
				return a != null && a.id == id;
			});
		}

		public void SetData()
		{
			for( int n=0; n<_blocks.Count;n++ )
			{
				var n1 = n;
				var handler = _blocks[n].GetComponent<CharaMatrixBlockHandler>();
				// Cells beyond the list length get null and hide their character. Every cell gets
				// its grid index either way.
				if ( n1 < dataList.Count )
				{
					handler.SetData(dataList[n1]);
				}else{
					handler.SetData(null);

				}
				handler.SetIndexData(n1);
			}
			dataInfo.UpdateData();
		}

		public void ClearData()
		{
			dataInfo.ViewClear();
		}

		/// <summary>
		/// Required by IListBlock. Selections forwarded from the cells are accepted and ignored
		/// here.
		/// </summary>
		public void OnSelect( ButtonEventData e )
		{
		}

		/// <summary>
		/// Returns a copy of dataList with null entries removed, or an empty list when dataList is
		/// empty.
		/// </summary>
		public StatusJunction.StatusDataList GetEnableData()
		{
			StatusJunction.StatusDataList rd = new StatusJunction.StatusDataList();
			if ( dataList.Count > 0 )
			{
				for( int n=0; n<dataList.Count;n++ )
				{
					if ( dataList[n] != null )
					{
						rd.Add(dataList[n]);
					}
				}
			}
			return rd;
		}

		public void SetFirstStack()
		{
			// Only acts when nothing is stacked, so an existing selection survives a refresh.
			if ( dataList.Count > 0 && !dataInfo.IsStack )
			{
				var rd = GetEnableData();
				dataInfo.SetShowStack(rd[0]);
			}
		}
	}
}
