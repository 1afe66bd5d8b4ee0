/*
 * A menu-creatable asset that holds an array of land sprites.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Example/Create LandImageObject Instance")]
public class LandImageObject : ScriptableObject
{
	public Sprite[] sprites;
}
