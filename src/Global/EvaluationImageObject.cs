/*
 * Asset that only stores one sprite array and has no lookup logic.
 */
using UnityEngine;

public class EvaluationImageObject : ScriptableObject {
  public Sprite[] sprites;
}
