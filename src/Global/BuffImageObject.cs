/*
 * Stores buff icon sprites and finds one whose name is "icon_buff_" plus the given suffix,
 * returning null when none matches.
 */
using UnityEngine;

public class BuffImageObject : ScriptableObject {
  public Sprite[] sprites;

  public Sprite GetSprite(string nam) {
    Debug.Log("GetSprite = " + nam);
    Sprite _sprite = null;
    string _nam = "icon_buff_" + nam;
    for (int i=0; i<sprites.Length; i++) {
      if (sprites[i].name == _nam) {
        _sprite = sprites[i];
        break;
      }
    }
    return _sprite;
  }
}
