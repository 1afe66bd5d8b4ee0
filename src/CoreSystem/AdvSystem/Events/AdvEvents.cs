/*
 * OnLoadEvent only writes a debug log under the ADV category and never reads its argument.
 */
namespace CoreSystem.AdvSystem.Events
{
	using UnityEngine;

	class AdvEvents
	{
		public void OnLoadEvent(AdventureDataModel adm)
		{
			CDebug.Logx(CDEnum.ADV, "Call OnLoadEvent");
		}
	}
}
