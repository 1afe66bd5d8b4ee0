namespace CoreSystem
{
	/// <summary>
	/// モーダル開始まで無効にしておくコンポーネントの印。CoreModalControl が開始時に有効にする。
	/// </summary>
	public interface IModalStartDelay
	{
	}
}
