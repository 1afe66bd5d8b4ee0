/*
 * Lays out one UI RawImage as a line between the two points of a LineDrawerData.LineData.
 * SetTransform(LineData) stores the data and calls UpdatePosition, which picks the texture by
 * number, places the image at the midpoint, stretches it to the segment length, turns it along the
 * segment and shows or hides a mark image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ImageLine : CoreSystem.CoreMonoBehaviour
{
	[SerializeField] private RawImage _object;
	[SerializeField] private Image _markobject;
	[SerializeField] private Texture[] _sprite;
	[SerializeField] private Sprite[] _marks;
	[SerializeField] private LineDrawerData.LineData _lineData;
	[SerializeField] private Vector3 _offset;

	// Start is called before the first frame update
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	private void LateUpdate()
	{
	}

	public void SetMaterial(Material ma)
	{
	}

	public void SetTransform(Vector3 f, Vector3 d)
	{
		UpdatePosition();
	}

	public void SetTransform(LineDrawerData.LineData l)
	{
		_lineData = l;
		UpdatePosition();
	}

    public void UpdatePosition()
	{
		Vector3 f = _lineData.from;
		Vector3 d = _lineData.dest;

		_object.texture = _sprite[_lineData.number];
		// Killing tweens and resetting to opaque white first stops an earlier fade loop from
		// carrying over when the data changes.
		_object.DOKill();
		_object.color = Color.white;
		if ( _lineData.number == 3 )
		{
			_object.DOFade( 0.3f, 0.5f).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
		}

		// Example: from (0,0,0) to (0,0,10) gives a midpoint (0,0,5) plus _offset, a width of 10
		// and Atan2(10, 0) = 90 degrees around z, since the segment lies in the XZ plane.
		transform.position = Vector3.Lerp(_lineData.from, _lineData.dest, 0.5f) + _offset;

		Vector2 sa = _object.rectTransform.sizeDelta;
		sa.x = Vector3.Distance(_lineData.from, _lineData.dest);
		_object.rectTransform.sizeDelta = sa;

		float deltaX = _lineData.dest.x - _lineData.from.x;
		float deltaZ = _lineData.dest.z - _lineData.from.z;

		Vector3 angle = transform.localEulerAngles;
		angle.x = 0f;
		angle.y = 0f;
		angle.z = Mathf.Atan2(deltaZ, deltaX) * Mathf.Rad2Deg;
		_object.transform.localEulerAngles = angle;

		// Type 1 selects _marks[0]; the mark shows only when number is 3.
		if(_lineData.type > 0 && _lineData.number == 3)
		{
            _markobject.enabled = true;
			_markobject.sprite = _marks[_lineData.type - 1];
		}
		else
		{
			_markobject.enabled = false;
		}
	}
}
