/*
 * Asset that only stores two separate sprite arrays and has no lookup logic.
 */
using UnityEngine;

public class EquipImageObject : ScriptableObject {
  public Sprite[] sprites;
  public Sprite[] sprites2;
}
