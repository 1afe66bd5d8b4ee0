/*
 * Lays out a sprite line between the two points of its LineDrawerData.LineData and controls its
 * color, alpha and flashing. SetTransform stores the data and calls UpdatePosition, which picks
 * the sprite by number, sets flip, midpoint, length and angle, and shows a mark for some types.
 */
using UnityEngine;
using DG.Tweening;

public class SpriteLine : ComponentsBase
{
    [SerializeField] private SpriteRenderer _object;
    [SerializeField] private SpriteRenderer _markobject;
    [SerializeField] private SpriteRenderer[] _arrow;
    [SerializeField] private Sprite[] _sprite;
    public LineDrawerData.LineData lineData;

    [SerializeField] private Vector3 _offset;
    [SerializeField] private LandImageObject _marks;

	public int flink;

    // Start is called before the first frame update
    void Start()
    {
    }

	private void Update()
	{
        if ( lineData != null )
		{
            // Mirrors the data's type into flink every frame while data is set.
            flink = lineData.type;
		}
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
        lineData = l;
        UpdatePosition();
    }

	public void SetColor(Color c)
	{
        _object.color = c;
    }

    public void SetAlpha(float f)
	{
        // Only alpha changes; the RGB of both the line and the mark is kept.
        Color c = _object.color;
        c.a = f;
        _object.color = c;

        c = _markobject.color;
        c.a = f;
        _markobject.color = c;
    }

    public void SetFlash( bool b )
	{
        _object.DOKill();
        _object.color = Color.white;
        if (b)
            _object.DOFade(0.3f, 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }

	public void UpdatePosition()
	{
		Vector3 f = lineData.from;
        Vector3 d = lineData.dest;

        _object.sprite = _sprite[lineData.number];
        _object.flipX = lineData.flip;
        // Resetting to opaque white and stopping tweens here replaces any alpha or flashing set
        // earlier on the line sprite.
        _object.DOKill();
        _object.color = Color.white;
        if (lineData.number == 3)
        {
            _object.DOFade(0.3f, 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }

		transform.position = Vector3.Lerp(lineData.from, lineData.dest, 0.5f) + _offset;

        Vector2 sa = _object.size;
        // The sprite's width becomes the point distance, and the z angle is Atan2 of the z and x
        // differences, so the line lies along the XZ segment.
        sa.x = Vector3.Distance(lineData.from, lineData.dest);
        _object.size = sa;

        float deltaX = lineData.dest.x - lineData.from.x;
        float deltaZ = lineData.dest.z - lineData.from.z;

        Vector3 angle = transform.localEulerAngles;
        angle.x = 0f;
        angle.y = 0f;
        angle.z = Mathf.Atan2(deltaZ, deltaX) * Mathf.Rad2Deg;
        _object.transform.localEulerAngles = angle;

        // Type 1 picks _marks.sprites[5]; the mark shows only when type is positive and number is
        // above 1.
        if(lineData.type > 0 && lineData.number > 1)
        {
            _markobject.enabled = true;
            _markobject.sprite = _marks.sprites[lineData.type + 4];
            _markobject.color = Color.white;
            
        }
        else
        {
            _markobject.enabled = false;
        }
	}
}
