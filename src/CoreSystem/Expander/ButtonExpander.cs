/*
 * Adds sprite swapping to a Button expander. Awake picks the target Image, falling back to the one
 * on this object, and remembers its starting sprite; both Set methods restore that sprite when
 * passed false. A null replacement sprite leaves the image unchanged, so an unset swap sprite
 * makes the true case do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
	/// <summary>
	/// uGUI の Button に付けるエキスパンダー
	/// </summary>
	[AddComponentMenu("Core/Expander/ButtonExpander")]
	[RequireComponent(typeof(Button))]
	[DisallowMultipleComponent]
	public class ButtonExpander : ExpanderBase<Button>
	{
		/// <summary>
		/// 差し替える画像の対象(未設定ならこのオブジェクトの Image)
		/// </summary>
		[SerializeField]
		protected Image m_SwapTarget = null;
		[SerializeField]
		protected Sprite m_SwapSprite = null;
		[SerializeField]
		protected Sprite m_SwapSpriteDisble = null;

		private Sprite m_BaseSprite = null;

		protected override void Awake()
		{
			base.Awake();
			if (m_SwapTarget == null)
			{
				m_SwapTarget = GetComponent<Image>();
			}
			if (m_SwapTarget != null)
			{
				// The base sprite is captured once here; later changes to the image's sprite are
				// not remembered.
				m_BaseSprite = m_SwapTarget.sprite;
			}
		}

		/// <summary>
		/// true で差し替え画像、false で元の画像にする
		/// </summary>
		public void SetSwapSprite(bool b)
		{
			SwapSprite(b ? m_SwapSprite : m_BaseSprite);
		}

		/// <summary>
		/// true で無効表示の画像、false で元の画像にする
		/// </summary>
		public void SetSwapSpriteDisble(bool b)
		{
			SwapSprite(b ? m_SwapSpriteDisble : m_BaseSprite);
		}

		private void SwapSprite(Sprite s)
		{
			// This also skips the restore when the base sprite was null.
			if (m_SwapTarget != null && s != null)
			{
				m_SwapTarget.sprite = s;
			}
		}
	}
}
