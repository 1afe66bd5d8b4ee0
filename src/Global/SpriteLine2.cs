/*
 * Draws a line sprite between two points, shortened at both ends and rotated to face along the
 * segment, with optional end arrows. Sprite index 3 also pulses its alpha through a looping tween.
 * Update copies the line data's type into flink every frame.
 */
using UnityEngine;
using DG.Tweening;

public class SpriteLine2 : SpriteLineBase
{
	[SerializeField]
	private SpriteRenderer _markobject;
	[SerializeField]
	private LandImageObject _marks;
	/// <summary>
	/// Mirrors lineData.type each frame while line data is set.
	/// </summary>
	public int flink;

    private void Awake()
    {
    }

    // Use this for initialization
    private void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
		if (lineData != null){
			flink = lineData.type;
		}
		
	}
	/// <summary>
	/// Kills any running tween first so repeated calls never stack. When b is false the alpha stays
	/// wherever the killed tween left it.
	/// </summary>
	public override void SetActive(bool b, int md = 0)
    {
		_object.DOKill();
		if (b){
			// Fades to 0.3 over 0.5 seconds and back, repeating forever.
			_object.DOFade(0.3f,0.5f)
				.SetEase(Ease.Linear)
				.SetLoops(-1,LoopType.Yoyo);
		}
	}
	/// <summary>
	/// Also applies the alpha to the mark sprite so both fade together.
	/// </summary>
	public override void SetAlpha(float f)
    {
        base.SetAlpha(f);
		Color c = _markobject.color;
		c.a = f;
        _markobject.color = c;
    }
	public override void UpdatePosition()
	{
		if (lineData != null){
			Vector3 v1 = lineData.from;
			Vector3 v2 = lineData.dest;
			UpdatePosition(lineData.from,lineData.dest,lineData.number,lineData.type,lineData.flip);
		} 
	}
    /// <summary>
    /// A num of -1 hides the line. Otherwise num indexes _sprite and must be in range.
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
		// Trims _offsetsize from each end. With fm (0,0,0), ds (10,0,0) and _offsetsize 1, sa is
		// 10 and sa2 is 0.9, so v1 is (1,0,0), v2 is (9,0,0) and the sprite sits at (5,0,0) plus
		// _offset.
		float sa2 = (sa-_offsetsize) / sa;
		Vector3 v1 = Vector3.Lerp(fm, ds, 1.0f-sa2);
		Vector3 v2 = Vector3.Lerp(fm, ds, sa2);
		// Restores each end's own height after the lerp, so a height difference still tilts the
		// line.
		v1.y = fm.y;
		v2.y = ds.y;
		transform.position = Vector3.Lerp(v1,v2,0.5f) + _offset;
		float sa3 = Vector3.Distance(v1, v2);
		Vector2 siz = _object.size;
		// Width becomes the trimmed length (8 in the example) and height is fixed at 0.64.
		siz.x = sa3;
		siz.y = 0.64f;
		_object.size = siz;
		Vector3 direction = v2 - v1;
		if (direction != Vector3.zero)
		{
			_lineobject.transform.rotation = Quaternion.LookRotation(direction);
		}
		// Every arrow is hidden first, then only the requested ones are shown again.
		for(int i = 0;i < _arrow.Length;i++){
			_arrow[i].gameObject.SetActive(false);
		}
		if (_arrow.Length>0){
            if (_arrowOn)
            {
                if (arrowRight){
				    _arrow[0].gameObject.SetActive(true);
				    Vector3 v3;
				    v3 = Vector3.zero;
				    // Arrows sit at half the trimmed length along the line's local z, right at the
				    // negative end (-4 in the example) and left at the positive end.
				    v3.z = -sa3/2;
				    _arrow[0].transform.localPosition = v3;
			    }
                if (arrowLeft)
                {
                    _arrow[1].gameObject.SetActive(true);
                    Vector3 v3;
                    v3 = Vector3.zero;
                    v3.z = (sa3 / 2);
                    _arrow[1].transform.localPosition = v3;
                }
            }
		}
	}
}
