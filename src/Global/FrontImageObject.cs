/*
 * Asset holding sprite arrays for characters and backgrounds, creatable from the editor's asset
 * menu.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Example/Create FrontImageObject Instance")]
public class FrontImageObject : ScriptableObject
{
    public Sprite[] chara;
    public Sprite[] background;
}
