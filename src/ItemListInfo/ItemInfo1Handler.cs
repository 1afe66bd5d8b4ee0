/*
 * Shows one item's details in the first view and, once a character's equipment has been supplied,
 * a second view of that character's equipped item in the same category. OnDrugItemSet and
 * OnSetBaseItem take the item from the event's first expander entry and pass it to SetDataStacks.
 * OnSetBaseItem also calls UpdateData and OnShow. ViewData reads the item back through GetData.
 * SetCharaEquips must run before ViewData, or equips stays null and the second view is hidden.
 */
using System.Collections.Generic;

using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;

namespace ItemListInfo
{
	public class ItemInfo1Handler : InfoHandlerBase
	{
		[SerializeField]
		private ItemInfoViewHandler _info1;
		[SerializeField]
		private ItemInfoViewHandler _info2;

		//キャラ装備品
		public List<FunctionSets.ItemsData> equips;
		public string id;

		private void Start()
		{
		}

		// Update is called once per frame
		private void Update()
		{
		}

		public override void ViewData()
		{
			var _i = GetData<FunctionSets.ItemsData>();
			if(_i != null)
			{
				_info1.ViewData(_i);
			}
			if(_info2 != null)
			{
				// The comparison appears only when the category is below 6, which is used as an
				// index into equips. That slot must hold an item with a different uid, and the
				// permission list must contain the character id.
				if(equips != null && _i != null && _i.category < 6 && equips[_i.category] != null && equips[_i.category].uid != _i.uid && _i.permission.Contains(id))
				{
					var _e = equips[_i.category];
					// Each add becomes the selected value minus the equipped value. For example, a
					// selected pow of 12 against an equipped pow of 9 gives a pow.add of 3.
					_e.hp.add = _i.hp.now - _e.hp.now;
					_e.mp.add = _i.mp.now - _e.mp.now;
					_e.pow.add = _i.pow.now - _e.pow.now;
					_e.def.add = _i.def.now - _e.def.now;
					_e.spd.add = _i.spd.now - _e.spd.now;
					_e.tec.add = _i.tec.now - _e.tec.now;
					_e.mnd.add = _i.mnd.now - _e.mnd.now;
					_e.she.add = _i.she.now - _e.she.now;
					_info2.ViewData(_e);
					_info2.gameObject.SetActive(true);
				}
				else
				{
					_info2.ViewData(null);
					_info2.gameObject.SetActive(false);
				}
			}
		}

		//表示情報をクリアする
		public override void ViewClear()
		{
			_info1.ViewData(null);
			_info1.gameObject.SetActive(false);
			if(_info2 != null)
			{
				_info2.ViewData(null);
				_info2.gameObject.SetActive(false);
			}
		}

		public override void OnShowEvent()
		{
			_info1.gameObject.SetActive(true);
		}
		public override void OnHideEvent()
		{
			_info1.ViewData(null);
			_info1.gameObject.SetActive(false);
			if(_info2 != null)
			{
				_info2.ViewData(null);
				_info2.gameObject.SetActive(false);
			}
		}

		public void SetCharaEquips(List<FunctionSets.ItemsData> d, string i)
		{
			equips = d;
			id = i;
		}

		public void OnDrugItemSet(ButtonEventData da)
		{
			var _data = da.expanderData[0].Get<FunctionSets.ItemsData>();
			SetDataStacks(_data);
		}
		public void OnSetBaseItem(ButtonEventData da)
		{
			var _data = da.expanderData[0].Get<FunctionSets.ItemsData>();
			SetDataStacks(_data);
			UpdateData();
			OnShow(true);
		}
		public void OnSetBaseItemClear()
		{
			OnHide(true);
		}
	}
}
