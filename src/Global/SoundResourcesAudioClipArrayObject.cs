using UnityEngine;


/// <summary>
/// Asset created from the MapScene menu that holds a list of audio clips.
/// </summary>
[CreateAssetMenu(menuName = "MapScene/Create ArraySoundResourcesObject Instance")]
public class SoundResourcesAudioClipArrayObject : ScriptableObject
{
	public AudioClip[] audios;
}
