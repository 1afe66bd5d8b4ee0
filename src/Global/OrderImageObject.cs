using UnityEngine;


/// <summary>
/// Asset that holds a list of sprites.
/// </summary>
[CreateAssetMenu(menuName = "Example/Create OrderImageObject Instance")]
public class OrderImageObject : ScriptableObject
{
	public Sprite[] sprites;
}
