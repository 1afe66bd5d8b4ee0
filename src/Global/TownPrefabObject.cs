/*
 * Defines a prefab lookup whose base methods load nothing and always return null, along with an
 * editor-created asset holding a prefab array.
 */
using UnityEngine;
using System.Collections.Generic;


public class TownPrefabObject 
{
    /// <summary>
    /// Static, so every instance and subclass shares the same lists.
    /// </summary>
    public static List<GameObject> tdatas;
    public static List<string> tlist;
    public readonly string Bund = "mapobjects";
    public TownPrefabObject()
    {
        // Load is virtual, so a subclass override runs here before the subclass constructor body.
        Load();
    }
    public virtual void Load()
    {
    }
    public virtual void UnLoad()
    {

    }
    /// <summary>
    /// Always returns null in this base class.
    /// </summary>
    public virtual GameObject GetData(string nm)
    {
        GameObject th = null;
        return th;
    }

}
[CreateAssetMenu(menuName = "MapScene/Create TownPrefabObject2 Instance")]
public class TownPrefabObject2 : ScriptableObject
{
	public GameObject[] datas;
}
