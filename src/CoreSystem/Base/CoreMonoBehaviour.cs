/*
 * Base MonoBehaviour for CoreSystem components. It holds a serialized show flag, shortcuts to save
 * data and the sound manager, lazily cached SoundResources and SpriteRenderer lookups, child
 * lookup by path and decimal digit helpers. The virtual component setup methods are empty hooks
 * for derived classes.
 */
using UnityEngine;
using CoreSystem.SoundManager;

namespace CoreSystem
{
	/// <summary>
	/// CoreSystem の MonoBehaviour 基底。
	/// 表示状態、効果音、コアシステム上のコンポーネント取得、子の参照の補完を受け持つ。
	/// </summary>
	public class CoreMonoBehaviour : MonoBehaviour
	{
		/// 同期実行中のコルーチンの数(WaitForCoroutine が待つ)
		public	static	int		stakCounter = 0;

		[SerializeField]
		private	bool	_isShow = false;

		/// 表示中か
		public	bool	IsShow
		{
			get { return _isShow; }
			set { _isShow = value; }
		}

		/// ユーザーデータ
		protected	UserDataSet		_userData		{ get { return UserDataSet.Save; } }
		/// オプションデータ
		protected	OptionDataSet	_optoinData		{ get { return OptionSaveSet.Save; } }

		public	SoundManager5	soundManager
		{
			get { return SoundManager5.Instance; }
		}

		SoundResources	m_soundResources;
		public	SoundResources	soundResources
		{
			get
			{
				// Loaded from Resources on first use; if the asset is missing, each access tries
				// the load again.
				if (m_soundResources == null)
				{
					m_soundResources = Resources.Load<SoundResources>("SoundResources");
				}
				return m_soundResources;
			}
		}

		SpriteRenderer	m_spriteRenderer;
		public	SpriteRenderer	spriteRenderer
		{
			get
			{
				// Cached after the first lookup; Unity's null check also fetches again once the
				// component is destroyed.
				if (m_spriteRenderer == null)
				{
					m_spriteRenderer = GetComponent<SpriteRenderer>();
				}
				return m_spriteRenderer;
			}
		}

		//---------------------------------------------------------------------------
		// コンポーネントの設定(派生クラスで上書き)
		//---------------------------------------------------------------------------
		public	virtual	void	SetControlComponents()
		{
		}

		public	virtual	void	ResetControlComponents()
		{
		}

		public	virtual	void	ResetComponent()
		{
		}

		public	virtual	void	OnValidateComponent()
		{
		}

		//---------------------------------------------------------------------------
		// 効果音
		//---------------------------------------------------------------------------
		public	void	PlaySound(AudioClip clip)
		{
			soundManager.PlaySystem(clip);
		}

		//---------------------------------------------------------------------------
		// コンポーネント
		//---------------------------------------------------------------------------
		/// <summary>
		/// 参照が空の時、パス(this は自身)の子から取得して返す。
		/// </summary>
		public	T	CheckComponents<T>(T c, string path) where T : class
		{
			// c.Equals(null) catches a destroyed Unity object held through a T reference, which
			// the plain reference check misses.
			if (c == null || c.Equals(null))
			{
				c = FindComponents<T>(path);
			}
			return c;
		}

		/// <summary>
		/// パス(this は自身)の子から取得する。GameObject はそのオブジェクトを返す。
		/// </summary>
		protected	T	FindComponents<T>(string path) where T : class
		{
			// An empty path or "this" means this object's own transform; otherwise transform.Find
			// resolves a slash-separated child path.
			Transform t = (string.IsNullOrEmpty(path) || path == "this") ? transform : transform.Find(path);
			if (t == null)
			{
				CDebug.Logx(CDEnum.CORE, "CoreMonoBehaviour.FindComponents({0}) not found in {1}", path, name);
				return null;
			}
			// GameObject is not a component, so it is returned directly instead of through
			// GetComponent.
			if (typeof(T) == typeof(GameObject))
			{
				return t.gameObject as T;
			}
			return t.GetComponent<T>();
		}

		/// <summary>
		/// "CoreSystem" オブジェクト以下のコンポーネントを取得する。
		/// </summary>
		public	T	GetCoreSystemComponent<T>()
		{
			T res = default(T);
			GameObject core = GameObject.Find("CoreSystem");
			if (core != null)
			{
				// Searches inactive children of the CoreSystem object too, and returns default
				// when that object isn't found.
				res = core.GetComponentInChildren<T>(true);
			}
			return res;
		}

		//---------------------------------------------------------------------------
		// 数値の桁
		//---------------------------------------------------------------------------
		/// <summary>
		/// 数値を桁に分ける。[0] が一の位。
		/// </summary>
		public	int[]	GetNumberParse(int value, int count)
		{
			// Keeps the lowest count digits: GetNumberParse(1234, 3) gives {4, 3, 2}, and negative
			// values give negative digits.
			int[] nm = new int[count];
			for (int i = 0; i < count; i++)
			{
				nm[i] = value % 10;
				value /= 10;
			}
			return nm;
		}

		/// <summary>
		/// 桁から数値にする。[0] が一の位。
		/// </summary>
		public	int		SetNumberParse(int[] nm)
		{
			int value = 0;
			// Builds the value from the highest index down: {4, 3, 2} gives 234, which reverses
			// GetNumberParse for values that fit in the digits.
			for (int i = nm.Length - 1; i >= 0; i--)
			{
				value = value * 10 + nm[i];
			}
			return value;
		}
	}
}
