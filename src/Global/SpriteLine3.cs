/*
 * Draws a line sprite between two points like the other line types but keeps the sprite's own
 * height and has no arrows. Sprite index 3 makes the texture scroll along the line by moving the
 * material's texture offset each frame through a property block.
 */
using UnityEngine;

public class SpriteLine3 : SpriteLineBase
{
	/// <summary>
	/// Scroll cycles per second; at 0.2 the offset wraps from 0 back to 0 every 5 seconds.
	/// </summary>
	[SerializeField]
	private float _speed = 0.2f;

    public bool MoveEnable = false;

    private void Awake()
    {
	}

    // Use this for initialization
    private void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
		SetMoveLineUpdate();
	}
	/// <summary>
	/// Turning scrolling off resets the texture offset to zero, so the line stops in its unscrolled
	/// position.
	/// </summary>
	public override void SetActive(bool b, int n = 0)
    {
		MoveEnable = b;
        if (!MoveEnable)
        {
            _object.GetPropertyBlock(_matBlock);
            Vector4 v = new Vector4(1.0f, 1.0f, 0.0f, 0.0f);
            _matBlock.SetVector("_MainTex_ST", v);
            _object.SetPropertyBlock(_matBlock);
        }
	}
	public void SetMoveLineUpdate()
	{
		if (MoveEnable)
		{
			_object.GetPropertyBlock(_matBlock);
			// Wraps into 0 to 1. For example, at time 12 with speed 0.2 the value is 2.4, which
			// gives an offset of 0.4.
			float time = Mathf.Repeat(Time.time * _speed, 1.0f);
			Vector4 v = new Vector4(1.0f,1.0f, time, 0.0f);
            _matBlock.SetVector("_MainTex_ST", v);
            _object.SetPropertyBlock(_matBlock);
        }
    }
	/// <summary>
	/// A num of -1 hides the line. Otherwise num indexes _sprite, and index 3 turns scrolling on.
	/// </summary>
	public override void UpdatePosition(Vector3 fm,Vector3 ds,int num = 0,int typ = 0,bool flp = false)
	{
		if (num==-1){
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);
		_object.sprite = _sprite[num];
		_object.flipX = flp;
		SetActive(num == 3);
		float sa = Vector3.Distance(fm, ds);
		// Trims _offsetsize from each end; a 10-unit segment with offset size 1 leaves an 8-unit
		// sprite centered between the trimmed ends.
		float sa2 = (sa-_offsetsize) / sa;
		Vector3 v1 = Vector3.Lerp(fm, ds, 1.0f-sa2);
		Vector3 v2 = Vector3.Lerp(fm, ds, sa2);
		v1.y = fm.y;
		v2.y = ds.y;
		transform.position = Vector3.Lerp(v1,v2,0.5f) + _offset;
		float sa3 = Vector3.Distance(v1, v2);
		Vector2 siz = _object.size;
		siz.x = sa3;
		_object.size = siz;
		Vector3 direction = v2 - v1;
		if (direction != Vector3.zero)
		{
			_lineobject.transform.rotation = Quaternion.LookRotation(direction);
		}
	}
}
