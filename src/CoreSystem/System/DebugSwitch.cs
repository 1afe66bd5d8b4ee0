namespace CoreSystem
{
	/// <summary>
	/// GameDatas.debugSwitch の番号。
	/// </summary>
	public static class DebugSwitch
	{
		/// ID を名前に付けて表示する
		public	const	int		IdDisp = 3;
	}
}
