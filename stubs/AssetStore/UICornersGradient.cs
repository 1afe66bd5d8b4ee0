// Stand-in for the UI extension's UICornersGradient component: the four corner colours as plain state;
// nothing is drawn. Written from the game's caller; not the extension's code.
using UnityEngine;

public class UICornersGradient : MonoBehaviour
{
	public Color m_topLeftColor = Color.white;
	public Color m_topRightColor = Color.white;
	public Color m_bottomRightColor = Color.white;
	public Color m_bottomLeftColor = Color.white;
}
