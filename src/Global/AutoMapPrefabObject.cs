/*
 * Holds a sprite array and a color array in an asset created from the editor's asset menu.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "MapScene/Create AutoMapPrefabObject Instance")]
public class AutoMapPrefabObject : ScriptableObject
{
	public Sprite[] datas;
	public Color32[] colors;
}
