/*
 * Base for views: derived classes override SetInitialize to take their display data and DrawUpdate
 * to redraw.
 */
namespace CoreSystem
{
	/// <summary>
	/// 表示(View)の基底。初期化と描画更新を派生クラスで定める。
	/// </summary>
	public class ViewBase : CoreMonoBehaviour
	{
		/// 表示データなしで初期化する
		public	void	SetInitialize()
		{
			SetInitialize(null);
		}

		/// 表示データで初期化する
		public	virtual	void	SetInitialize(object obj)
		{
		}

		/// 描画を更新する
		public	virtual	void	DrawUpdate()
		{
		}
	}
}
