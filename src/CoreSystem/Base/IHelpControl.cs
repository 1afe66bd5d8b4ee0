namespace CoreSystem
{
	/// <summary>
	/// ヘルプ画面の印。
	/// </summary>
	public interface IHelpControl
	{
	}
}
