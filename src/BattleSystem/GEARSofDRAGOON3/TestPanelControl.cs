/*
 * Slides each listed UI panel 400 units up to hide it and back down to show it, toggling
 * LoadScreen2 around the move; PanelHideAll finds that object, so PanelShowAll restores it only
 * after a hide.
 */
using UnityEngine;

namespace BattleSystem.GEARSofDRAGOON3
{
	public class TestPanelControl : MonoBehaviour
	{
		[SerializeField]
		private System.Collections.Generic.List<GameObject> panel;

		private GameObject loadScreen2;

		public void PanelHideAll()
		{
			loadScreen2 = GameObject.Find("LoadScreen2");
			if ((bool)loadScreen2)
			{
				loadScreen2.SetActive(value: false);
			}
			foreach (GameObject item in panel)
			{
				// Hide and show shift by the same 400, so calls must alternate; two hides in a row
				// leave the panels 800 up.
				item.transform.GetComponent<RectTransform>().anchoredPosition += Vector2.up * 400f;
			}
		}

		public void PanelShowAll()
		{
			foreach (GameObject item in panel)
			{
				item.transform.GetComponent<RectTransform>().anchoredPosition += Vector2.up * -400f;
			}
			if ((bool)loadScreen2)
			{
				loadScreen2.SetActive(value: true);
			}
		}
	}
}
