/*
 * Passes uGUI pointer and navigation events on a Selectable to serialized UnityEvents that carry a
 * ButtonEventData. Click, submit and double click go through IsEnableClick, which needs the click
 * switch, this component and the event switch enabled, and an interactable target. Enter and exit
 * check only their own switch and the event switch. Each click, submit or select records this
 * object in the shared backupSelectTarget. The SetInteractable overloads can also drive the check
 * marker and every Selectable below this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CoreSystem.Expander
{
	/// <summary>
	/// uGUI の Selectable(Button/Toggle/Slider)に付けて、
	/// クリック・ダブルクリック・エンター・イグジットを登録されたイベントへ ButtonEventData で送る。
	/// </summary>
	public abstract class ExpanderBase<T> : ExpanderEventBase,
		IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, ISubmitHandler
		where T : Selectable
	{
		[SerializeField]
		protected T m_ButtonTarget = null;

		/// <summary>
		/// チェック表示(選択中などの印)
		/// </summary>
		[SerializeField]
		protected GameObject m_CheckTarget = null;

		[SerializeField]
		protected bool m_enableClick = true;
		[SerializeField]
		protected bool m_enableEnter = true;
		[SerializeField]
		protected bool m_enableExit = true;

		/// <summary>
		/// false の間はイベントを送らない
		/// </summary>
		protected bool enabledEvent = true;

		[SerializeField]
		protected ExpanderButtonEvent m_OnClick = new ExpanderButtonEvent();
		[SerializeField]
		protected ExpanderButtonEvent m_OnDoubleClick = new ExpanderButtonEvent();
		[SerializeField]
		protected ExpanderButtonEvent m_OnEnter = new ExpanderButtonEvent();
		[SerializeField]
		protected ExpanderButtonEvent m_OnExit = new ExpanderButtonEvent();

		/// <summary>
		/// 対象の Selectable
		/// </summary>
		public T ButtonTarget
		{
			get { return m_ButtonTarget; }
		}

		public bool interactable
		{
			get { return m_ButtonTarget.interactable; }
			set { m_ButtonTarget.interactable = value; }
		}

		public GameObject CheckTarget
		{
			get { return m_CheckTarget; }
		}

		protected virtual void Awake()
		{
			// The serialized target is replaced only when this object has a T; otherwise the
			// inspector value stays.
			T t = GetComponent<T>();
			if (t != null)
			{
				m_ButtonTarget = t;
			}
		}

		/// <summary>
		/// 構成コンポーネントの再設定
		/// </summary>
		public override void ResetControlComponents()
		{
			// Restores the defaults: the target comes from this object and all three event
			// switches are turned back on.
			m_ButtonTarget = GetComponent<T>();
			m_enableClick = true;
			m_enableEnter = true;
			m_enableExit = true;
		}

		/// <summary>
		/// イベントを送れる状態か
		/// </summary>
		protected bool IsEnableEvent()
		{
			return enabled && enabledEvent;
		}

		/// <summary>
		/// クリックを受け付ける状態か
		/// </summary>
		protected bool IsEnableClick()
		{
			// Selectable.IsInteractable also takes parent CanvasGroups into account, so a
			// non-interactable group blocks clicks too.
			return m_enableClick && IsEnableEvent() && m_ButtonTarget != null && m_ButtonTarget.IsInteractable();
		}

		/// <summary>
		/// クリックイベントを登録する
		/// </summary>
		public void AddClick(UnityEngine.Events.UnityAction<ButtonEventData> call)
		{
			m_OnClick.AddListener(call);
		}

		public void SetInteractable(bool b)
		{
			interactable = b;
		}

		/// <summary>
		/// 操作可否を設定し、check が true ならチェック表示を逆に合わせる
		/// </summary>
		public void SetInteractable(bool b, bool check)
		{
			interactable = b;
			if (check)
			{
				// The check marker is shown while the control is disabled and hidden while it is
				// enabled.
				SetActiveCheck(!b);
			}
		}

		/// <summary>
		/// 操作可否とチェック表示を設定し、all が true なら子の Selectable にも合わせる
		/// </summary>
		public void SetInteractable(bool b, bool check, bool all)
		{
			SetInteractable(b, check);
			if (all)
			{
				SetInteractableAll(b);
			}
		}

		/// <summary>
		/// 子の Selectable を含めて操作可否を設定する
		/// </summary>
		public void SetInteractableAll(bool b)
		{
			interactable = b;
			// This includes the Selectable on this object itself and skips inactive children.
			foreach (Selectable s in GetComponentsInChildren<Selectable>())
			{
				s.interactable = b;
			}
		}

		public void SetActiveCheck(bool b)
		{
			if (m_CheckTarget != null)
			{
				m_CheckTarget.SetActive(b);
			}
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			// Only left clicks count; a null eventData is treated as a left click.
			if (eventData != null && eventData.button != PointerEventData.InputButton.Left)
			{
				return;
			}
			if (!IsEnableClick())
			{
				return;
			}
			backupSelectTarget = gameObject;
			// clickCount counts quick successive clicks, so clicks 1, 2 and 3 send click, double
			// click and click. A double click is therefore always preceded by a single click
			// event.
			if (eventData != null && eventData.clickCount == 2)
			{
				m_OnDoubleClick.Invoke(CreateEventData(eventData));
				return;
			}
			m_OnClick.Invoke(CreateEventData(eventData));
		}

		public virtual void OnSubmit(BaseEventData eventData)
		{
			if (!IsEnableClick())
			{
				return;
			}
			backupSelectTarget = gameObject;
			// Submit sends a click event whose eventData is null.
			m_OnClick.Invoke(CreateEventData(null));
		}

		public virtual void OnPointerEnter(PointerEventData eventData)
		{
			// Enter and exit do not check interactable, so they still fire on disabled controls.
			if (!m_enableEnter || !IsEnableEvent())
			{
				return;
			}
			m_OnEnter.Invoke(CreateEventData(eventData));
		}

		public virtual void OnPointerExit(PointerEventData eventData)
		{
			if (!m_enableExit || !IsEnableEvent())
			{
				return;
			}
			m_OnExit.Invoke(CreateEventData(eventData));
		}

		public virtual void OnSelect(BaseEventData eventData)
		{
			// Selection also updates the shared target, even while events are switched off.
			backupSelectTarget = gameObject;
		}
	}
}
