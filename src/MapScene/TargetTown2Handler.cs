/*
 * Town display that forwards pointer input to `_MapTargetHandler`, but only while IsInput is set
 * and a handler is assigned. Start loads a TownPrefabObject2 from Resources, and SetStructure can
 * also assign one. SetTown instantiates prefab n as a child, destroys the previous town object and
 * clears IsInput. SelectMark and SetSelectMark drive `_townselect` in opposite senses, and
 * SetSelectMarkSprite swaps its sprite.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace MapScene
{
	public class TargetTown2Handler : TargetTownHandlerBase,IPointerClickHandler,IPointerDownHandler,IPointerUpHandler,IPointerEnterHandler,IPointerExitHandler
	{
		public TownPrefabObject2	_townPrefabObject;
		public Sprite[]				sprites;


		private void Awake()
		{
		}

		// Start is called before the first frame update
        private void Start()
		{
			_townPrefabObject = Resources.Load<TownPrefabObject2>("TownPrefabObjects");	// NG Resource
		}

		// Update is called once per frame
        private void Update()
		{
		}
		// クリック
		public void OnPointerClick(PointerEventData ev)
		{
			if(!IsInput)						return;
			if(_MapTargetHandler == null)		return;
			// あんまり早くだとマウスが動いてな
			if(ev.dragging)						return;
			if(ev.button != PointerEventData.InputButton.Left)	return;

			// Reached only for a left click that is not a drag.
			_MapTargetHandler.OnSelectTown();
		}

		public void OnPointerUp(PointerEventData ev)
		{
			if(!IsInput)						return;
			if(_MapTargetHandler == null)		return;
			if(ev.button != PointerEventData.InputButton.Left)	return;
			// 動く
			_MapTargetHandler.OnSelectMove(false);
		}

		public void OnPointerDown(PointerEventData ev)
		{
			if(!IsInput)						return;
			if(_MapTargetHandler == null)		return;
			if(ev.button != PointerEventData.InputButton.Left)	return;
			// 動く準備
			_MapTargetHandler.OnSelectMove(true);
		}


		// マウスオーバー 
		public void OnPointerEnter(PointerEventData ev)
		{
			if(!IsInput)						return;
			if(_MapTargetHandler == null)		return;
			_MapTargetHandler.OnShowTown();
		}

		public void OnPointerExit(PointerEventData ev)
		{
			if(!IsInput)						return;
			if(_MapTargetHandler == null)		return;
			_MapTargetHandler.OnHideTown(ev);
		}

		// 選択マーク
		public override void SelectMark(bool b)
		{
			// The frame shows while the town is not selected, the reverse of SetSelectMark.
			IsSelected = b;
			if(_townselect != null)
			{
				// 選択されていないときは反応枠を表示
				_townselect.enabled = !IsSelected;
			}
		}
		// 現在の場所を表示
		public override void SetSelectMark(bool b)
		{
			IsSelected = b;
			if(_townselect != null)
			{
				// 選択されているときは枠を表示
				_townselect.enabled = IsSelected;
			}
		}
		// 選択マークのスプライトの情報
		public override void SetSelectMarkSprite(int n)
		{
			// 順番に回る
			if(sprites.Length > 1)
			{
				// n indexes sprites directly, and the swap happens only when more than one sprite
				// is assigned.
				_townselect.GetComponent<SpriteRenderer>().sprite = sprites[n];
			}
		}

		// 領地
		public override void SetTown(int n,int d,bool h)
		{
			// cmode takes d even when n is out of range and no town is built.
			cmode	= d;
			if(n >= 0 && n < _townPrefabObject.datas.Length)
			{
				// 既存オブジェクト
				GameObject	tmp = _town;
				if(n >= 0 && n < _townPrefabObject.datas.Length)
				{
					_town = GameObject.Instantiate(_townPrefabObject.datas[n],transform);
					_town.transform.localPosition = Vector3.zero;
				}
				if(tmp != null)
				{
					// The old object is destroyed only after the new one exists.
					DestroyImmediate(tmp);
				}
				// 会話が開くまで入力不可
				IsInput	= false;
			}
		}
		// ストラクチャー
		public override void SetStructure(Object m)
		{
			// Throws InvalidCastException if m is not a TownPrefabObject2.
			_townPrefabObject	= (TownPrefabObject2)m;
		}
	}
}
