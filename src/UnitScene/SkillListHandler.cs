/*
 * Two views share this file. CharaListType0Handler copies a character's level, experience, HP, MP
 * and seven attribute values into value displays. SkillListHandler pages a skill list across a
 * fixed set of list items: ViewData with a list resets to page zero, and ViewData with null
 * redraws the stored list at the current page. The page buttons choose a page and are enabled only
 * for pages that have entries.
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


namespace UnitScene
{
	////
	/// CharaListType0を表示する
	///
	public class CharaListType0Handler : CoreMonoBehaviour
	{
		[SerializeField, SetComponent("level")]
		private ValueControl _level;
		[SerializeField, SetComponent("exp")]
		private ValueControl _exp;
		[SerializeField, SetComponent("hp")]
		private ValueControl _hp;
		[SerializeField, SetComponent("mp")]
		private ValueControl _mp;

		[SerializeField, SetComponent("mats/mat{0}",7)] private ValueControl[] _mats;

		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{

		}

		public void ViewData( StatusData sd )
		{
			if ( sd != null )
			{
				if ( _hp != null )
				{
					_hp.value1 = sd.hp.now;
					_hp.max1 = sd.hp.max;
				}
				if ( _mp != null )
				{
					_mp.value1 = sd.mp.now;
					_mp.max1 = sd.mp.max;
				}
				if ( _level != null )
				{
					_level.value1 = sd.level.now;
				}
				if ( _exp != null )
				{
					// The experience gauge takes the next-level amount as value1 and the current
					// amount as value2, with max as the limit.
					_exp.value1 = sd.exp.next;
					_exp.max1 = sd.exp.max;
					_exp.value2 = sd.exp.now;
				}
				if ( _mats.Length > 0 )
				{
					// Reads attribute indices 0 to 6, so both the slot array and sd.attribute need
					// seven entries.
					for( int n=0; n<7;n++ )
					{
						_mats[n].value1 = sd.attribute[n];
					}
				}
			}
		}
	}

	////
	/// SkillListを表示する
	///
	public class SkillListHandler : CoreMonoBehaviour
	{
		[SerializeField, SetComponent("this")]
		private ValueListControl _list;
		[SerializeField, SetAsset("JobImageObjects")]
		private JobImageObject _JobImageObject;

		/// <summary>
		/// The current page, zero-based.
		/// </summary>
		public int pages;

		[SerializeField] private ButtonExpander[] _pagebutton;

		private List<StatusSkillData> _datas;

		void Start()
		{
			for( int n=0;n<_pagebutton.Length;n++ )
			{
				_pagebutton[n].buttonIndex = n;
				_pagebutton[n].AddClick(OnPage);
			}
			// Draws the page buttons once at start. Before any data arrives, only the check marks
			// are set.
			SetPageButton();
		}

		// Update is called once per frame
		void Update()
		{

		}

		/// <summary>
		/// A null argument keeps the stored list and the current page, which is how OnPage triggers
		/// a redraw.
		/// </summary>
		public void ViewData( List<StatusSkillData> sd )
		{
			if ( sd != null )
			{
				_datas = sd;
				pages = 0;
			}
			if ( _datas != null )
			{
				if ( _list != null )
				{
					for( int n=0; n<_list.Count;n++ )
					{
						// Page offset: with 5 items per page on page 1, item 2 shows entry 7.
						// Items past the end of the list are hidden.
						var idx = pages * _list.Count + n;
						var cb = idx < _datas.Count;
						_list[n].gameObject.SetActive(cb);
						if ( cb )
						{
							_list[n].targetImage.sprite = AssetLoad.Load<Sprite>(_datas[idx].image);
							_list[n].text2 = _datas[idx].name;
							_list[n].value1 = _datas[idx].value[0];
						}
						// The comment override is set or cleared on every item, hidden ones
						// included, so no stale comment stays behind.
						var tvo = _list[n].GetComponent<TextValueOverride>();
						if ( tvo != null )
						{
							if ( cb )
							{
								tvo.SetTextOverride(_datas[idx].comment);
							}else{
								tvo.ClearTextOverride();
							}
						}
					}
				}
			}else{
				// No list has ever been given, so every item is hidden.
				for( int n=0; n<_list.Count;n++ )
				{
					_list[n].gameObject.SetActive(false);
				}
			}
			SetPageButton();
		}

		public void OnPage( ButtonEventData e )
		{
			// The button index is the page number. ViewData calls SetPageButton again after
			// redrawing.
			pages = e.buttonIndex;
			SetPageButton();
			ViewData(null);
		}

		public void SetPageButton()
		{
			for( int n=0;n<_pagebutton.Length;n++ )
			{
				// The check mark goes on the current page's button.
				_pagebutton[n].SetActiveCheck(n == pages);
				if ( _datas != null )
				{
					// A page is enabled when its first entry exists. With 5 items per page and 12
					// skills, pages 0 to 2 are enabled and page 3 is not.
					var cb = n * _list.Count < _datas.Count;
					_pagebutton[n].SetInteractableAll(cb);
				}
			}
		}
	}
}
