/*
 * Lists the characters. StartSetData fetches the status list through StatusJunctionFunction, then
 * SetData gives each block its entry and refreshes the info panel. A selection reads the
 * StatusData from the button's first expander slot, pushes it onto the info panel and raises
 * _OnSelectEvent.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;

namespace UnitScene
{
	////
	/// キャラ一覧
	///
	public class CharaListHandler : CoreMonoBehaviour, OnSelectedInterface
	{
		[Serializable] public class HandlerEvent : UnityEvent<object> { }

		[SerializeField] public InfoHandlerBase dataInfo;
		public StatusJunction.StatusDataList dataList;

		/// <summary>
		/// CharaBlockHandler の並び
		/// </summary>
		[SerializeField] private ValueGameObjectListControl _blocks;

		/// <summary>
		/// キャラが選ばれた時(StatusData)
		/// </summary>
		[SerializeField] private HandlerEvent _OnSelectEvent;

		public void StartSetData()
		{
			GetItemsData();
			SetData();
		}

		public void GetItemsData()
		{
			var sjf = new StatusJunctionFunction();
			dataList = sjf.GetCharaStatusList();
		}

		public void SetData()
		{
			// The loop runs over the blocks, not the data. With 3 entries and 5 blocks, blocks 3
			// and 4 get null, and entries beyond the block count are never shown.
			for (int n = 0; n < _blocks.Count; n++)
			{
				var handler = _blocks[n].GetComponent<CharaBlockHandler>();
				if (n < dataList.Count)
				{
					handler.SetData(dataList[n]);
				}
				else
				{
					handler.SetData(null);
				}
			}
			if (dataInfo != null)
			{
				dataInfo.UpdateData();
			}
		}

		public void OnSelected(ButtonEventData e)
		{
			var sd = e.expanderData[0].Get<StatusData>();
			if (sd != null)
			{
				if (dataInfo != null)
				{
					dataInfo.SetShowStack(sd);
				}
				_OnSelectEvent?.Invoke(sd);
			}
		}
	}
}
