/// <summary>
/// ユーザーフラグのオン/オフ
/// </summary>
public enum ENUM_USERFLAG_ON_OFF
{
	OFF = 0,
	ON,
}
