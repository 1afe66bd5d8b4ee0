using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Looks up prefabs by name part and names in a list; its Load does nothing, so both lists start
/// null and must be assigned before use.
/// </summary>
public class TownPrefabObjectEdit
{
    public List<GameObject> tdatas;
    public List<string> tlist;
    public readonly string Bund = "mapobjects";
    public TownPrefabObjectEdit()
    {
        Load();
    }
    public void Load()
    {
    }
    /// <summary>
    /// Returns the first prefab whose name contains nm, so "town" matches "town_01". Returns null
    /// when tdatas is null or nothing matches.
    /// </summary>
    public GameObject GetData(string nm)
    {
        GameObject th = null;
        if( tdatas != null){
            foreach (GameObject sa in tdatas)
            {
                if (sa.name.IndexOf(nm) != -1)
                {
                    th = sa;
                    break;
                }
            }
        }
        return th;
    }
    /// <summary>
    /// Returns nm on an exact match and the first list entry otherwise. A null or empty tlist
    /// throws.
    /// </summary>
    public string GetFindName(string nm)
    {
        if (tlist.FindIndex(0, (string a) => { return a == nm;  }) >= 0){
            return nm;
        }
        return tlist[0];
    }
    /// <summary>
    /// A miss also returns 0, the same as a match on the first entry.
    /// </summary>
    public int GetListIndex(string nm)
    {
        int n = tlist.FindIndex(0, (string a) => { return a == nm; });
        if (n >= 0){
            return n;
        }
        return 0;
    }

}
