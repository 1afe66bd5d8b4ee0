/*
 * Calls UpdateCheck every frame. Two stack entries count as equal only when both are non-null
 * items with the same uid, so two nulls never match.
 */
using CoreSystem;
using UnityEngine;

namespace ItemListInfo
{
	public class ItemInfoReceiver : InfoReceiverBase
	{
		private void Awake()
		{
		}
		// Use this for initialization
		private void Start()
		{
		}

		// Update is called once per frame
		private void Update()
		{
			UpdateCheck();
		}

		public override bool CheckEqualsStack(object stack, object data)
		{
			var d1 = (FunctionSets.ItemsData)stack;
			var d2 = (FunctionSets.ItemsData)data;
			bool ch = false;
			if(d1 != null && d2 != null)
			{
				ch = d1.uid == d2.uid;
			}
			return ch;
		}
	}

}
