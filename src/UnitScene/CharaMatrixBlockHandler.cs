/*
 * One cell of a character grid. SetData binds a status to the cell's expander data and shows the
 * character view, or clears both when the status is missing or has an empty id. Selection clicks
 * are forwarded to the parent list when one is set.
 */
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
	/// CharaMatrixBlockを表示する
	///
	public class CharaMatrixBlockHandler : CoreMonoBehaviour
	{
		[SerializeField] private IListBlock _parent;

		[SerializeField, SetComponent("chara")] private CharaSingleHandler _chara;
		[SerializeField, SetComponent("this")] private ExpanderData _expanderData;

		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{

		}

		/// <summary>
		/// Records the cell's slot position in its expander data. CharaMatrixHandler passes the
		/// grid position here after every SetData.
		/// </summary>
		public void SetIndexData( int n )
		{
			_expanderData.index = n;
		}

		public void SetData( StatusData obj )
		{
			// An entry with an empty id is treated the same as null, so the cell shows nothing.
			if ( obj != null && !string.IsNullOrEmpty(obj.id) )
			{
				_expanderData.Set(obj);
				_chara.ViewData(obj);
				_chara.gameObject.SetActive(true);

			}else{
				_expanderData.Set(null);
				_chara.gameObject.SetActive(false);
			}
		}

		public void OnSelect( ButtonEventData e )
		{
			if ( _parent != null )
			{
				_parent.OnSelect(e);
			}
		}

		public void OnDoubleClick( ButtonEventData e )
		{
		}
	}
}
