/// <summary>
/// ビルボードの向き
/// </summary>
public enum RenderBillBoardType
{
	/// <summary>
	/// Normal is 0, so it is the value of an unset field.
	/// </summary>
	Normal,
	Horizontal,
	Vertical
}
