/*
 * Base for line sprites drawn from LineDrawerData line data. It holds the shared renderer, arrow
 * and sprite settings and redraws by passing the stored endpoints, sprite number, type and flip to
 * the virtual UpdatePosition overload. Subclasses replace that overload and, where needed, the
 * SetActive hook.
 */
using UnityEngine;
using UnityEngine.Events;

public class SpriteLineBase : ComponentsBase 
{
    [SerializeField]
    protected SpriteRenderer _object;
    [SerializeField]
    protected GameObject _lineobject;
    [SerializeField]
    protected bool _arrowOn;
    [SerializeField]
    protected SpriteRenderer[] _arrow;
    public bool arrowRight = false;
    public bool arrowLeft = false;
    [SerializeField]
    protected Sprite[] _sprite;
    /// <summary>
    /// Source of the endpoints for the parameterless redraw. While it is null, that redraw does
    /// nothing.
    /// </summary>
    public LineDrawerData.LineData lineData;

    [SerializeField]
	protected Vector3 _offset;
    [SerializeField]
    protected float _offsetsize;

    private MaterialPropertyBlock _materialPropertyBlock;
    /// <summary>
    /// Created on first use so subclasses can read it before Start runs. Start then replaces it
    /// with a fresh block.
    /// </summary>
    protected MaterialPropertyBlock _matBlock
    {
        get
        {
            _materialPropertyBlock = _materialPropertyBlock ?? new MaterialPropertyBlock();
            return _materialPropertyBlock;
        }
    }

    private void Awake()
    {
    }
    // Use this for initialization
    private void Start () {
        _materialPropertyBlock = new MaterialPropertyBlock ();
    }
	
	// Update is called once per frame
	private void Update () {
		
	}
    public virtual void SetMaterial(Material ma)
    {

    }
    /// <summary>
    /// Ignores both points and redraws from the stored lineData instead.
    /// </summary>
    public virtual void SetTransform(Vector3 f,Vector3 d)
    {
		
        UpdatePosition();
    }
    /// <summary>
    /// Stores the data first so the redraw that follows uses it.
    /// </summary>
    public virtual void SetTransform(LineDrawerData.LineData l)
    {
		lineData = l;
        UpdatePosition();
    }
    public virtual void SetColor(Color c)
    {
        _object.color = c;
    }
    public virtual void SetAlpha(float f)
    {
        Color c = _object.color;
        c.a = f;
        _object.color = c;
    }
	public virtual void SetActive(bool b,int md = 0)
    {
	}
	public virtual void SetOption(string md,bool b)
	{
	}
	/// <summary>
	/// Passes the stored number as the sprite index, so -1 hides the line in the subclasses that
	/// check for it.
	/// </summary>
	public virtual void UpdatePosition()
	{
		if (lineData != null){
			Vector3 v1 = lineData.from;
			Vector3 v2 = lineData.dest;
			UpdatePosition(lineData.from,lineData.dest,lineData.number,lineData.type,lineData.flip);
		} 
	}
    public virtual void UpdatePosition(Vector3 fm,Vector3 ds, int num = 0, int typ = 0, bool flp = false)
    {

    }
}
