/*
 * Groups sound clips by kind of action, such as walking, boxes, doors, switches and healing, plus
 * one single extra clip, in an editor-created asset.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "MapScene/Create TargetActionAudio2 Instance")]
public class TargetActionAudio : ScriptableObject
{
	public AudioClip[] walk;
	public AudioClip[] box;
	public AudioClip[] action;
	public AudioClip[] heal;
	public AudioClip[] doors;
	public AudioClip[] switchs;
	public AudioClip[] updown;
	public AudioClip etc;
}
