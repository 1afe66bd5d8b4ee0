/*
 * Exposes the material and color of the Image on the same object, finding that Image only once and
 * reusing it for later reads and writes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Image のマテリアルと色を扱う(画面切り替えの演出用)
/// </summary>
[RequireComponent(typeof(Image))]
public class MaterialHandler : MonoBehaviour
{
	private Image _image = null;

	private Image image
	{
		get
		{
			// The lookup runs on first use and again only if the cached reference has become null.
			if (_image == null)
			{
				_image = GetComponent<Image>();
			}
			return _image;
		}
	}

	public Material material
	{
		get { return image.material; }
	}

	public Color color
	{
		get { return image.color; }
		set { image.color = value; }
	}
}
