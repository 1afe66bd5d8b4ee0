/*
 * Base for town handlers, holding the input flag, selection state, cached collider and virtual
 * hooks for subclasses. SetTownEnable records whether the town may take input, and SetTownActive
 * enables the collider only when asked to and IsInput is true.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using CoreSystem;

namespace MapScene
{
	public class TargetTownHandlerBase : CoreMonoBehaviour
	{
		// 街につけるイベント
		[System.Serializable]
		public class TargetEvent : UnityEvent<PointerEventData> {}

		[SerializeField]
		protected MapTargetHandlerBase	_MapTargetHandler;

		public		bool				IsSelected;
		public		bool				IsInput;

		// アウトライン
		[SerializeField]
		protected	cakeslice.Outline	_townOutline;
		// 選択マーク
		[SerializeField]
		protected	SpriteRenderer		_townselect;

		// 領地
		protected	GameObject			_town;
		public 		GameObject			Town
		{	get{ return _town; }}

		protected	BoxCollider			_collider;
		public BoxCollider Collider
		{
			get
			{
				// Fetched from this object on first use and cached.
				_collider = _collider ?? GetComponent<BoxCollider>();
				return	_collider;
			}
		}

		// 全体に対して
		[SerializeField]
		protected	Color[]		_selectcolor;


		[SerializeField]
		protected	bool		_partiEnable;
		[SerializeField]
		protected	GameObject[]	_parti;

		private void Awake()
		{
		}
		private void Start()
		{
		}

		// Update is called once per frame
        private void Update()
		{
		}

		// 選択マーク
		public virtual void SelectMark(bool b)
		{
		}
		// 現在の場所を表示
		public virtual void SetSelectMark(bool b)
		{
		}
		// 選択マークのスプライトの情報
		public virtual void SetSelectMarkSprite(int n)
		{
		}

		/// <summary>
		/// Starts at -1 until a subclass's SetTown stores its d argument.
		/// </summary>
		protected	int	cmode = -1;
		// 領地
		public virtual void SetTown(int n,int d,bool h)
		{
		}
		// ストラクチャー
		public virtual void SetStructure(Object m)
		{
		}
		// 受け付けるかどうか
		public virtual void SetTownEnable(bool b)
		{
			IsInput	= b;
		}
		public virtual void SetTownActive(bool b)
		{
			// Acts only when b differs from the collider's state; e.g. collider off, b true,
			// IsInput false leaves it off. A collider that is already on stays on when b remains
			// true, even if IsInput was cleared.
			if(b != Collider.enabled)
			{
				// 基本は受け付けない
				bool	c = false;
				if(b && IsInput)
				{
					c = true;
				}
				Collider.enabled	= c;
			}
		}
	}
}
