using System;

/// <summary>
/// セーブデータに添える記録情報(ISaveInfomationBase.SetSaveInfomationData に渡す)。
/// </summary>
[Serializable]
public class UserSavedataAttach
{
}
