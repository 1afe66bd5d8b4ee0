/*
 * Lays out a group of scrolling line sprites between two points and sets their color or alpha
 * together. Each sprite is sized to the trimmed distance, and one shared line object is rotated to
 * face along the segment.
 */
using UnityEngine;

public class SpriteLine4size : MonoBehaviour
{
	[SerializeField]
    private SpriteLine4move[] _object;
	[SerializeField]
	private GameObject _lineobject;

    public void SetColor(Color c)
    {
		for (int n = 0;n<_object.Length;n++){
			_object[n].sprite.color = c;
		}
    }
	/// <summary>
	/// Changes only alpha and keeps each sprite's RGB.
	/// </summary>
	public void SetAlpha(float f)
    {
		for (int n = 0;n<_object.Length;n++){
			Color c = _object[n].sprite.color;
			c.a = f;
			_object[n].sprite.color = c;
		}
    }
    private void Awake()
    {
	}

    // Use this for initialization
    private void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
	}
	/// <summary>
	/// Each sprite moves this same transform, so the final position uses the last sprite's offset
	/// and offset size.
	/// </summary>
	public void UpdatePosition(Vector3 fm,Vector3 ds, int typ = 0, bool flp = false)
	{
		for (int n = 0;n<_object.Length;n++){
			UpdatePositions(_object[n],fm,ds,typ,flp);
		}
	}
	public void UpdatePositions(SpriteLine4move obj,Vector3 fm,Vector3 ds, int typ = 0, bool flp = false)
	{
		// Resets each sprite's texture offset before it is resized.
		obj.SetActive();
		float sa = Vector3.Distance(fm, ds);
		// A 10-unit segment with offset size 1 gives sa2 0.9, so the ends are trimmed to 1 and 9
		// and the sprite width becomes 8.
		float sa2 = (sa-obj.offsetsize) / sa;
		Vector3 v1 = Vector3.Lerp(fm, ds, 1.0f-sa2);
		Vector3 v2 = Vector3.Lerp(fm, ds, sa2);
		v1.y = fm.y;
		v2.y = ds.y;
		transform.position = Vector3.Lerp(v1,v2,0.5f) + obj.offset;
		float sa3 = Vector3.Distance(v1, v2);
		Vector2 siz = obj.sprite.size;
		siz.x = sa3;
		obj.sprite.size = siz;
		obj.SetflipX(flp);
		Vector3 direction = v2 - v1;
		if (direction != Vector3.zero)
		{
			_lineobject.transform.rotation = Quaternion.LookRotation(direction);
		}
	}
}
