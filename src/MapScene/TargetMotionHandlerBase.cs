/*
 * Base for unit markers: a state enum, shared fields and virtual hooks that do nothing here and
 * are overridden by subclasses such as TargetMotion2Handler. Collider finds the BoxCollider on
 * `_objects` on first use and caches it, and IsActive reports `_objects`' own active flag.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using CoreSystem;

namespace MapScene
{
	public class TargetMotionHandlerBase : CoreMonoBehaviour
	{
		[System.Serializable]
		public class TargetEvent : UnityEvent<PointerEventData> {}
		// State

		public enum STATE
		{
			idol = 0,

			start= 1,
			/// <summary>
			/// Values run on implicitly: standby is 2 and locks is 3, matching the explicit values
			/// that resume at 4.
			/// </summary>
			standby,

			locks,

			inside  =  4,
			outside  =  5,
			unitbreak  =  6,

			droptown  =  7,
			undroptown  =  8,

			moving  =  9,
			player  =  10
		};

		[SerializeField]
		protected 			int						_index;
		public	TargetInfoHandler					targetinfo;
		[SerializeField]
		protected			MapTargetHandlerBase	_MapTargetHandler;
		public 				bool					IsSelected;
		[SerializeField]
		protected			GameObject				_objects;
		public				STATE					state;
		protected			Vector3					_startPosition;


		public	Rect		textureRect;	// 画像Rect
		public	Rect		rect;			// 配置Rect
		public	bool		flip;
		public	bool		locks;

		public virtual string SpriteName
		{
			get{ return ""; }
		}

		// サインの画像折り返しのチェック
		[SerializeField]
		protected	float	_timemin = 2.5f;
		[SerializeField]
		protected	float	_timemax = 3.5f;

		public		float	life = 1.0f;

		// ユニット3個のとき
		protected	Vector3[]	MPOS =
		{
			new Vector3(-3,0,0),
			new Vector3( 0,0,2),
			new Vector3( 3,0,0)
		};

		public int			standbymode;
		protected	Camera	_camera;

		protected	BoxCollider	_collider;
		public BoxCollider Collider
		{
			get
			{
				// The first call fetches the BoxCollider from `_objects`, not from this object,
				// and later calls return the cached one.
				_collider = _collider ?? _objects.GetComponent<BoxCollider>();
				return	_collider;
			}
		}

		public bool IsActive
		{
			// activeSelf reflects only `_objects`' own flag, not whether its parents are active.
			get{ return _objects.activeSelf; }
		}

		// ミラーされているとき
		public virtual void SetMirror(bool b)
		{
		}
		// 位置取得
		public virtual Vector3 GetMPOS(int i)
		{
			return	Vector3.zero;
		}
		// 表示位置などの修正
		public virtual void SetFlip(bool b)
		{
		}
		// 位置リセット
		public virtual	void PositionReset()
		{
		}
		public virtual	void OnIdol()
		{
		}
		public virtual	void OnStart()
		{
		}
		public virtual	void OnStanby()
		{
		}
		public virtual void SelectMark(bool b)
		{
		}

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

		// 滅びた時の表示
		public virtual	void InfoMover()
		{
		}
	}
}
