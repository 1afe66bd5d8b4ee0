/*
 * A menu-creatable asset that holds an array of pays sprites.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Example/Create PaysImageObject Instance")]
public class PaysImageObject : ScriptableObject
{
	public Sprite[] sprites;
}
