/*
 * A clickable unit marker whose state setters reset and tween the root transform and its
 * `_objects` child with DOTween. Awake records `_objects`' scale and hides it; Start finds the
 * main camera, records the start local position and enters idle. PositionReset kills running
 * tweens and restores both transforms, and most state setters call it first so each animation
 * begins from the rest pose. Pointer click, enter and exit forward to `_MapTargetHandler` with
 * `_index`, ignoring drags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using Debug = UnityEngine.Debug;

using CoreSystem;
using DataSet;

namespace MapScene
{
	public class	TargetMotion2Handler : TargetMotionHandlerBase, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
	{
		[SerializeField]
		private	Vector3	ObjectScale;
		private void Awake()
		{
			// This is the scale PositionReset and OnPosisionPlayer restore, so it must be read
			// before any tween changes it.
			ObjectScale = _objects.transform.localScale;
			_objects.SetActive(false);
		}

		// Start is called before the first frame update
        private void Start()
		{
			_camera			= GameObject.Find("Main Camera").GetComponent<Camera>();
			_startPosition	= transform.localPosition;
			OnIdol();
		}

		// Update is called once per frame
        private void Update()
		{
		}
		public override	void PositionReset()
		{
			// DOKill(false) stops tweens without jumping them to their end values, so the resets
			// below are not overwritten by a finishing tween.
			_objects.transform.DOKill(false);
			_objects.transform.localPosition = Vector3.zero;
			_objects.transform.localScale    = ObjectScale;

			transform.DOKill(false);
			transform.localPosition			 = _startPosition;
			transform.localScale    		 = Vector3.one;
		}
#region ステート変更
		public override	void OnIdol()
		{
			state	= STATE.idol;
			PositionReset();
			locks	= false;
			_objects.gameObject.SetActive(false);
		}
		public override	void OnStart()
		{
			state	= STATE.start;
			PositionReset();
			if(_objects != null)
			{
				_objects.SetActive(true);
			}
		}
		public override	void OnStanby()
		{
			Debug.Log(StringExtensions.Tests("OnStanby({0}) = {1}",_index,_objects));
			state	= STATE.standby;
		}

		// プレイヤー
		public void OnPlayer(bool b)
		{
			state	= STATE.player;
			PositionReset();
			if(_objects != null)
			{
				_objects.SetActive(b);
			}
		}

		// 入りました
		public void OnInside(float dl = 0)
		{
			float	dt = 0.5f;
			state	= STATE.inside;
			PositionReset();
			_objects.SetActive(true);

			_objects.transform.DOKill(false);
			// Squashes `_objects` to 0.6 on Y over 0.5 s after dl seconds, then OnStanby moves the
			// state to standby.
			_objects.transform.DOScaleY(0.6f,dt)
				.SetEase(Ease.OutCubic)
				.SetDelay(dl)
				.OnComplete(OnStanby);
		}
		public void OnOutside(float dl = 0)
		{
			float	dt = 0.5f;
			state	= STATE.outside;
			PositionReset();
			transform.DOKill(false);
			// Shrinks the root to zero height over 0.5 s, starting from the reset scale of one.
			transform.DOScaleY(0,dt).SetEase(Ease.OutCubic);
		}
		public void	OnPlayerDraw()
		{
			state	= STATE.inside;
			PositionReset();
			_objects.SetActive(true);
		}
		// プレイヤー位置から開始
		public void OnPosisionPlayer(Vector3 de)
		{
			// Unlike PositionReset, the root is placed at world position de instead of its start
			// position.
			state	= STATE.moving;
			_objects.transform.DOKill(false);
			_objects.transform.localPosition= Vector3.zero;
			_objects.transform.localScale	= ObjectScale;
			transform.DOKill(false);
			transform.position				= de;
		}
		// パブリック開始
		public void OnPosisionMove(Vector3 de,float tm = 1.0f)
		{
			state	= STATE.moving;
			// Eases the root's world position to de over tm seconds.
			transform.DOMove(de, tm).SetEase(Ease.OutCubic);
		}
		// パブリック開始
		public void OnPosisionMoveIn(float tm)
		{
			state	= STATE.inside;
			transform.DOKill(false);
			// Starts flattened to zero height, then grows back to full height over tm.
			transform.localScale	= new Vector3(1,0,1);
			transform.DOScaleY(1,tm).SetEase(Ease.OutCubic);
		}
		// パブリック開始
		public void OnPosisionMoveOut(float tm)
		{
			state	= STATE.outside;
			transform.DOKill(false);
			transform.localScale= new Vector3(1,1,1);
			transform.DOScaleY(0,tm).SetEase(Ease.InCubic);
		}
#endregion
#region 入力
		// クリック
		public void OnPointerClick(PointerEventData ev)
		{
			// あんまり早くだとマウスが動いてな
			if(ev.dragging)					return;
			// Only left clicks select the unit.
			if(ev.button != PointerEventData.InputButton.Left)	return;

			_MapTargetHandler.OnSelectUnit(_index);
		}

		// ユニット
		public void OnPointerEnter(PointerEventData ev)
		{
			if(ev.dragging)						return;

			_MapTargetHandler.OnShowUnit(_index);
		}

		public void OnPointerExit(PointerEventData ev)
		{
			if(ev.dragging)						return;

			_MapTargetHandler.OnHideUnit();
		}
#endregion
	};
}
