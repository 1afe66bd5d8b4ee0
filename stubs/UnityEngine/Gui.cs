// Stand-in for the older GUI types of UnityEngine that the game names: TextAnchor (text alignment) and
// GUIUtility's clipboard, which is a plain string here. Not Unity's code.
namespace UnityEngine
{
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

	public static class GUIUtility
	{
		public static string systemCopyBuffer { get; set; } = "";
	}
}
