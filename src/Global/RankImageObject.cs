/*
 * A menu-creatable asset that holds an array of rank sprites.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Example/Create RankImageObject Instance")]
public class RankImageObject : ScriptableObject
{
	public Sprite[] sprites;
}
