/*
 * Gives a GameObject short accessors for its own UI components and for shared singletons such as
 * the event system, sound manager and modal control. Each component getter looks the component up
 * on first use and keeps it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CoreSystem.SoundManager;

#pragma warning disable 0612, 0618

public class GameObjectHelper : MonoBehaviour {

	#region SerializedField

	#endregion

	#region Property
	public Vector2 storPosition {
		get;
		set;
	}

	public EventSystem eventSystem {
		get { return EventSystem.current; }
	}

	CanvasGroup m_canvasGroup;
	public CanvasGroup canvasGroup {
		get {
			// The ?? test checks plain reference null, not Unity's destroyed-object check. A
			// cached component is therefore kept after it is destroyed, and a missing one is
			// looked up again on every access.
			m_canvasGroup = m_canvasGroup ?? GetComponent<CanvasGroup> ();
			return m_canvasGroup;
		}
	}
	RectTransform m_rectTransform;
	public RectTransform rectTransform {
		get {
			m_rectTransform = m_rectTransform ?? GetComponent<RectTransform> ();
			return m_rectTransform;
		}
	}
	public SoundManager5 soundManager {
		get { return SoundManager5.Instance ;}
	}

	GraphicRaycaster m_raphicRaycaster;
	public GraphicRaycaster graphicRaycaster {
		get {
			m_raphicRaycaster = m_raphicRaycaster ?? GetComponent<GraphicRaycaster> ();
			return m_raphicRaycaster;
		}
	}

	SpriteRenderer m_spriteRenderer;
	public SpriteRenderer spriteRenderer {
		get {
			m_spriteRenderer = m_spriteRenderer ?? GetComponent<SpriteRenderer> ();
			return m_spriteRenderer;
		}
	}

	Text	m_text;
	public Text text {
		get {
			m_text = m_text ?? GetComponent<Text> ();
			return m_text;
		}
	}
	Image	m_image;
	public Image image {
		get {
			m_image = m_image ?? GetComponent<Image> ();
			return m_image;
		}
	}

	public CoreModalControl modalControl{ get { return CoreModalControl.Instance; } }
	#endregion

	#region MonoBehaviour event method

	// Use this for initialization
	void Start() {
		
	}

	// Update is called once per frame
	void Update() {
		
	}

	#endregion
}

#pragma warning restore 0612, 0618
