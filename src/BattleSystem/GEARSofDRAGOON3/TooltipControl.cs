/*
 * Keeps a tooltip window next to the mouse on a 1280x720 reference canvas. Start records the
 * window's starting anchored position so SetDefaultPosition can restore it. While isShow is true,
 * Update first stores the variable window's size in windowSize, then SetWindowPostion scales the
 * cursor to canvas units and places the window using that size.
 */
using System.Collections.Generic;
using DataSet;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
	public class TooltipControl : MonoBehaviour
	{
		public GameObject canvas;

		public BattleView view;

		public BattleCalc calc;

		public UiHandler ui;

		public GameObject winodw;

		public GameObject variableWindow;

		public TMPro.TextMeshProUGUI variableTextBox;

		public Vector2 offset;

		protected Vector2 windowSize;

		protected Vector2 defaultPosition;

		protected bool isShow;

		protected List<UnitData> players => UserDataSet.Save.unitData.player;

		protected List<UnitData> enemys => UserDataSet.Save.unitData.monster;

		public bool IsSHOW => isShow;

		private void Start()
		{
			// Read once at Start, so later moves never change the restore point.
			defaultPosition = winodw.GetComponent<RectTransform>().anchoredPosition;
		}

		protected void SetDefaultPosition()
		{
			winodw.GetComponent<RectTransform>().anchoredPosition = defaultPosition;
			UnityEngine.Debug.Log("初期位置[" + base.gameObject.name + "]：" + ((Vector2)(winodw.GetComponent<RectTransform>().anchoredPosition)).ToString());
		}

		protected bool IsViews()
		{
			return ui.isTooltip;
		}

		protected void OnEnable()
		{
			LayoutRebuilder.MarkLayoutForRebuild((variableWindow.GetComponent<RectTransform>()).transform as RectTransform);
		}

		public void GetWindowBoxSize()
		{
			// Marks the layout for rebuild before its size is read.
			OnEnable();
			windowSize = new Vector2(variableWindow.GetComponent<RectTransform>().sizeDelta.x, variableWindow.GetComponent<RectTransform>().sizeDelta.y);
			variableWindow.GetComponent<RectTransform>().sizeDelta = windowSize;
		}

		public void SetWindowPostion(Vector2 pos)
		{
			// Converts screen pixels to the 1280x720 reference; at 1920 wide the factor is about
			// 0.667, so mouse x 960 becomes 640.
			float num = 1280f / (float)Screen.width;
			float num2 = 720f / (float)Screen.height;
			pos = new Vector2(pos.x * num, pos.y * num2);
			Vector2 vector = pos + offset;
			// If the window would pass the right edge, it flips to the cursor's left by its own
			// width.
			if (1280f < vector.x + windowSize.x)
			{
				vector.x += 0f - windowSize.x;
			}
			else if (0f > vector.x)
			{
				vector.x += windowSize.x;
			}
			if (720f < vector.y + windowSize.y)
			{
				// With height 100 and a cursor-plus-offset y of 680, the top would reach 780, so y
				// becomes 680 - 50 = 630.
				vector.y = pos.y + offset.y - windowSize.y / 2f;
			}
			else if (windowSize.y > vector.y)
			{
				vector.y = pos.y + offset.y + windowSize.y / 2f;
			}
			winodw.GetComponent<RectTransform>().anchoredPosition = vector;
		}

		protected Vector2 GetMousePoint()
		{
			return new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}

		private void Update()
		{
			if (isShow)
			{
				GetWindowBoxSize();
				SetWindowPostion(GetMousePoint());
			}
		}
	}
}
