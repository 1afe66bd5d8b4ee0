/*
 * Shows the item from GetData in the first view and leaves the view as it was when none is
 * available. Clearing or hiding empties that view and deactivates it.
 */
using UnityEngine;
using CoreSystem;

namespace ItemListInfo
{
	public class ItemInfowHandler : InfoHandlerBase
	{
		[SerializeField]
		private ItemInfoViewHandler _info1;
		[SerializeField]
		private ItemInfoViewHandler _info2;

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
		}

		//表示情報をクリアする
		public override void ViewClear()
		{
			_info1.ViewData(null);
			_info1.gameObject.SetActive(false);
		}

		public override void OnShowEvent()
		{
			_info1.gameObject.SetActive(true);
		}
		public override void OnHideEvent()
		{
			_info1.ViewData(null);
			_info1.gameObject.SetActive(false);
		}
	}

}
