/*
 * Names the two modes the save/load screen opens in: saving or loading.
 */
namespace CoreSystem
{
	/// <summary>
	/// セーブ/ロード画面の種類。SaveLoadMode.OnShow(SaveLoadControl.ModeType.Save) のように使う。
	/// </summary>
	public static class SaveLoadControl
	{
		public enum ModeType
		{
			Save,
			Load,
		}
	}
}
