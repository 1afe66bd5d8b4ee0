/*
 * Holds an array of prefab GameObjects as an asset created from the editor menu.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "MapScene/Create EnemyPrefabObject Instance")]
public class EnemyPrefabObject : ScriptableObject
{
	public GameObject[] datas;
}
