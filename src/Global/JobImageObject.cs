/*
 * A menu-creatable asset that holds an array of job sprites.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Example/Create JobImageObject Instance")]
public class JobImageObject : ScriptableObject
{
	public Sprite[] sprites;
}
