/*
 * Asset holding two sprite arrays, creatable from the asset menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create MapScene2EditObject Instance")]
public class MapScene2EditObject : ScriptableObject {
    public Sprite[] day;
    public Sprite[] week;
}
