/*
 * Edits one unit's skills. A 70-cell grid lets skills be levelled with skill points or toggled
 * active, and three palettes of nine slots are filled by drag and drop. Every edit changes the
 * StatusData in datas directly and sets the update flag. That flag lights the apply button and
 * makes closing or switching units ask for confirmation. OnApply and SkillAllReset write datas
 * through StatusJunctionFunction, reload it from InventControl and clear the flag. ViewUpdate and
 * ViewUpdateTab redraw the grid, the gauges and the current palette from datas.
 */
using System.Collections;
using System.Collections.Generic;
using FunctionSets;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.Video;
using ItemListInfo;
using TMPro;
using DG.Tweening;

namespace InventScene
{
	public class SkillEditControl : ControlBase
	{
		[SerializeField] private GameObject _panel = default;
		/// <summary>
		/// The grid has 70 blocks, ten to a row, and a skill's pos addresses them as column plus
		/// row times ten.
		/// </summary>
		[SerializeField, SetComponent("panel/skilllist/Block{0}", 70)]
		private ItemListInfo.SkillListBlockHandler[] _blockList = default;
		/// <summary>
		/// There are nine palette blocks: slots 0 to 7 are ordinary and slot 8 is a separate slot
		/// with its own drop rule in OnDropSet.
		/// </summary>
		[SerializeField, SetComponent("panel/setlist/Block{0}", 9)]
		private ItemListInfo.SkillListBlockHandler[] _blockSetList = default;
		/// <summary>
		/// SetData supplies this, and every view and edit method reads it, so it must be set before
		/// the screen opens.
		/// </summary>
		private StatusData datas;
		[SerializeField] ButtonExpander[] _tabButton = default;
		private int _tab;
		[SerializeField] private ItemListInfo.SkillListBlockInfoHandler _skillListBlockInfoHandler = default;
		
		[SerializeField] private ValueControl _hp = default;
		[SerializeField] private ValueControl _mp = default;
		[SerializeField] private ValueControl _skillpoint = default;
		private StatusJunctionFunction sjf;
		
		/// <summary>
		/// This is true while datas holds edits that have not been applied; change it only through
		/// OnUpdateflag so that the apply button stays in step.
		/// </summary>
		private bool _updateflag;
		public bool updateflag => _updateflag;
		
		[SerializeField] private InventControl _InventControl = default;
		[SerializeField] private ButtonExpander _applyButton;
		private void Awake()
		{
			sjf = new StatusJunctionFunction();
		}

		private void Start()
		{
			CoreModalControl.Instance.addModal(gameObject);
			_panel.SetActive(false);
		}

		private void Update()
		{
		}

		public override IEnumerator OnOpen()
		{
			// Reopening while already shown only restores input and keeps any pending edits.
			if (IsShow)
			{
				OnUnlockInput();
			}
			else
			{
				IsShow = true;
				OnUpdateflag(false);
				AllUpdate();
				
				_panel.SetActive(true);
				_skillListBlockInfoHandler.ViewClear();
				OnUnlockInputFirst();
			}
			yield break;
		}

		public override IEnumerator OnClose()
		{
			IsShow = false;
			_panel.SetActive(false);
			yield break;
		}

		public override void OnKeyUpdate()
		{
			
		}

		public override void OnRightClick()
		{
			if (_updateflag)
			{
				// Closing with unapplied edits asks first; the edits in datas are not written
				// anywhere on close.
				DialogControl.QueueDialog("", TextResource.Get("scene_unit", "SkillEditClose", false), b =>
				{
					if (b)
					{
						OnHide(null);
					}
				}, DialogControl.Mode.YesNo);  
			}
			else
			{
				OnHide(null);
			}
		}

		public void AllUpdate()
		{
			ViewUpdate();
			ViewUpdateTab();
		}

		public void SetData(StatusData d)
		{
			datas = d;
		}
		
		public void OnShow(ButtonEventData e)
		{
			CoreModalControl.Instance.ActiveModal(gameObject);
		}

		public void OnHide(ButtonEventData e)
		{
			CoreModalControl.Instance.RestorModal(gameObject, false);
		}
		
		public void OnApply(ButtonEventData e)
		{
			// This local sjf is a new instance, separate from the field. After the write, datas is
			// replaced with what InventControl returns, so later edits start from the applied
			// state.
			StatusJunctionFunction sjf = new StatusJunctionFunction();
			sjf.SetUnitStatusListSkillEdit(datas);
			datas = _InventControl.SetCharaUpdate();
		
			OnUpdateflag(false);
			AllUpdate();
	
			InformationCutinControl.QueueInfoNow(0,
				TextResource.Get("scene_unit", "SkillEditApply", false) + ",1,,", "cut1");
		}

		public void GetDatas()
		{
			
		}
		
		public void ViewUpdate()
		{
			// Every cell is cleared and disabled first, so a cell with no skill in the list stays
			// empty.
			for (int j = 0; j < 70; j++)
			{
				_blockList[j].SetData(null);
				_blockList[j].buttonExpander.interactable = false;
				_blockList[j].switchExpander.interactable = false;
				_blockList[j].drugExpander.enableDrag = false;
			}

			for (int i = 0; i < datas.skillunitlist.Count; i++)
			{
				StatusSkillData ss = datas.skillunitlist[i];
				if (ss != null)
				{
					// For example, pos (3, 4) gives 3 + 40 = 43. Columns must therefore run from 0
					// to 9 and rows from 0 to 6 to stay inside the 70 blocks.
					int n = ss.pos[0] + ss.pos[1] * 10;
					if (ss.open)
					{
						Debug.LogFormat("{0}= {1}x{2}={3}", ss.name, ss.pos[0], ss.pos[1],n);
						_blockList[n].SetData(ss);
						_blockList[n].buttonExpander.interactable = true;

						// Only an enabled skill whose iconType is not 2 can be dragged onto a
						// palette; an enabled type-2 skill stays clickable but not draggable.
						if (ss.iconType != 2 && ss.enable)
						{
							_blockList[n].drugExpander.enableDrag = true;
						}else if (ss.iconType == 2 && ss.enable)
						{
						}
					}
					else
					{
						// An unopened skill gets an empty placeholder, and its button stays
						// disabled.
						_blockList[n].SetData(new StatusSkillData());
					}
				}
			}

			if (_hp != null)
			{
				_hp.value1 = datas.hp.now;
				_hp.max1 = datas.hp.max;
			}
			if (_mp != null)
			{
				_mp.value1 = datas.mp.now;
				_mp.max1 = datas.mp.max;
			}
			if (_skillpoint != null)
			{
				_skillpoint.value1 = datas.skillpoint;
			}
		}
		public void ViewUpdateTab()
		{
			// The button of the tab on show is disabled, which marks it as selected.
			for (int i = 0; i < 3; i++)
			{
				_tabButton[i].interactable = (_tab != i);
			}
			
			List<StatusSkillData> l = datas.skillpaletlist[_tab];
			// Each palette list needs at least nine entries. Slots 0 to 7 are draggable only when
			// filled, and slot 8's drag setting is left untouched.
			for (int j = 0; j < 8; j++) //セットはいったん8個固定
			{
				_blockSetList[j].SetData(l[j]);
				_blockSetList[j].gameObject.GetComponent<DrugExpander>().enableDrag = (l[j] != null);
			}
			_blockSetList[8].SetData(l[8]);
		}
		
		public void OnTabSet(ButtonEventData e)
		{
			_tab = e.buttonIndex;
			ViewUpdateTab();
		}

		public void OnGetSkillLevelUp(ButtonEventData e)
		{
			Debug.Log("OnLevelUp");
			ExpanderData ed = e.expanderData[0];
			if (ed != null)
			{
				StatusSkillData ss = ed.Get<StatusSkillData>();
				GetSkillLevelUp(ss);
			}
		}

		public void OnGetSkillActive(ButtonEventData e)
		{
			ExpanderData ed = e.expanderData[0];
			if (ed != null)
			{
				StatusSkillData ss = ed.Get<StatusSkillData>();
				GetSkillActive(ss);
			}
		}

		public void GetSkillActive(StatusSkillData ss)
		{
			// Only skills flagged isactive can toggle. Switching one on turns every other isactive
			// skill off, so at most one is active; switching the current one off leaves none
			// active.
			if (ss.isactive)
			{
				for (int i = 0; i < datas.skillunitlist.Count; i++)
				{
					StatusSkillData s = datas.skillunitlist[i];
					if (s.isactive && s != ss)
					{
						s.active = false;
					}
				}

				if (ss.active)
				{
					ss.active = false;
				}
				else
				{
					ss.active = true;
				}

				ViewUpdate();
				OnUpdateflag(true);
			}
		}
		public void GetSkillLevelUp(StatusSkillData ss)
		{

			// With 5 points, a cost of 3 and level 1 of limit 3, the skill goes to level 2, 2
			// points remain, and 3 is added to the skill's own spent total. If any condition
			// fails, nothing changes.
			if (ss.obtainable && datas.skillpoint >= ss.requestskillpoint && ss.level < ss.limit)
			{

				ss.level++;
				datas.skillpoint -= ss.requestskillpoint;
				ss.skillpoint += ss.requestskillpoint;
				// A new level can open further skills, so the list is rechecked against the unit's
				// current level before the redraw.
				sjf.CheckSkillListOpen(datas.skillunitlist, datas.level.now);
				
				ViewUpdate();
				ViewUpdateTab();

				OnUpdateflag(true);
			}
			
		}

		public int SkillAllResetCheck(StatusData sd)
		{
			// Returns 1 to refuse when proficiency is below 20, and 0 to allow otherwise;
			// proficiency 19 gives 1 and shows the error dialog.
			if (sd.proficiency < 20)
			{
				return 1;
			}
			return 0;
		}
		public void OnSkillAllReset(ButtonEventData e)
		{
			if (SkillAllResetCheck(datas) == 0)
			{
				DialogControl.QueueDialog("", TextResource.Get("scene_unit", "AllSkillReset_info", false), b =>
				{
					if (b)
					{
						SkillAllReset();
					}
				}, DialogControl.Mode.YesNo);
			}
			else
			{
				DialogControl.QueueDialog("", TextResource.Get("scene_unit", "AllSkillReset_error", false), null, DialogControl.Mode.Check);
			}
		}
		/// <summary>
		/// This runs only after confirmation. Like OnApply, it writes through a new
		/// StatusJunctionFunction, reloads datas from InventControl and clears the update flag.
		/// </summary>
		public void SkillAllReset()
		{
			StatusJunctionFunction sjf = new StatusJunctionFunction();
			sjf.SetUnitStatusListSkillEditReset(datas);
			sjf.CheckSkillListOpen(datas.skillunitlist, datas.level.now);
			datas = _InventControl.SetCharaUpdate();
		
			OnUpdateflag(false);
			AllUpdate();
		}

		public void OnDropReset(ButtonEventData e)
		{
			Debug.Log(e.buttonIndex);
			// Empties the slot at the button's index in the current tab only.
			datas.skillpaletlist[_tab][e.buttonIndex] = null;
			ViewUpdateTab();
			OnUpdateflag(true);
		}
		public void OnDropSet(ButtonEventData e)
		{
			ExpanderData eda1 = e.expanderData[0];
			ExpanderData eda2 = e.expanderData[1];
			// A source index above -1 means the drag came from a palette slot, and the two slots
			// swap unless the target is slot 8. Otherwise the drag came from the skill grid.
			if (eda2.index > -1)
			{
				if (eda1.index != 8)
				{
					StatusSkillData swap = datas.skillpaletlist[_tab][eda2.index];
					StatusSkillData me = datas.skillpaletlist[_tab][eda1.index];
					datas.skillpaletlist[_tab][eda2.index] = me;
					datas.skillpaletlist[_tab][eda1.index] = swap;
				}
			}
			else
			{
				StatusSkillData set = eda2.Get<StatusSkillData>();
     			// A grid skill must be above level 0 and not already in this tab's palette. Type 1
     			// goes only into slot 8, type 0 goes into whichever slot it is dropped on, and
     			// other types are ignored.
     			if(set.level > 0 && !datas.skillpaletlist[_tab].Contains(set))
				{
					//8セット,8所持可
					if (eda1.index == 8 && set.iconType == 1)
					{
						datas.skillpaletlist[_tab][eda1.index] = set;
					}
					else if(set.iconType == 0)
					{
						datas.skillpaletlist[_tab][eda1.index] = set;
					}
				}
			}


			ViewUpdateTab();
			OnUpdateflag(true);
		}

		public void OnSetChara(ButtonEventData e)
		{
			// Switching units with unapplied edits asks first; answering No keeps the current unit
			// and its edits.
			if (_updateflag)
			{
				DialogControl.QueueDialog("", TextResource.Get("scene_unit", "SkillEditClose", false), b =>
				{
					if (b)
					{
						_InventControl.OnSetCharaInit(e);
		
						OnUpdateflag(false);
						AllUpdate();
					}
				}, DialogControl.Mode.YesNo);  
			}
			else
			{
				_InventControl.OnSetCharaInit(e);
		
				OnUpdateflag(false);
				AllUpdate();
			}
			
		}

		public void OnUpdateflag(bool b)
		{
			_updateflag = b;
			
			// The apply button's check target is shown exactly while edits are pending.
			_applyButton.CheckTarget.SetActive(_updateflag);
		}
	}
}
