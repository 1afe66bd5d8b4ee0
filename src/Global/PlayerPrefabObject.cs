using UnityEngine;


/// <summary>
/// Asset created from the MapScene menu that holds animator controllers.
/// </summary>
[CreateAssetMenu(menuName = "MapScene/Create PlayerPrefabObject Instance")]
public class PlayerPrefabObject : ScriptableObject
{
	public RuntimeAnimatorController[] datas;
}
