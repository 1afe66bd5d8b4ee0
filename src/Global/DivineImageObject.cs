/*
 * Asset that only stores one sprite array and has no lookup logic.
 */
using UnityEngine;

public class DivineImageObject : ScriptableObject {
  public Sprite[] sprites;
}
