/*
 * Editor-creatable asset that only stores arrays of texts, tokens, sprites and two separate sets
 * of audio clips.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create ButtonImageSoundObject Instance")]
public class ButtonImageSoundObject : ScriptableObject {
  public string[]      texts;
  public string[]      tokens;
  public Sprite[]      sprites;
  public AudioClip[]   audios;
  public AudioClip[]   audios2;
}
