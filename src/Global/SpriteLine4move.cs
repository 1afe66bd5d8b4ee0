/*
 * Holds one line sprite with its placement offsets and scrolls its texture while MoveEnable is
 * true. It keeps its own property block, created on first use.
 */
using UnityEngine;

public class SpriteLine4move : MonoBehaviour
{
	public SpriteRenderer sprite{
		get
		{
			return _sprite;
		}
	}
	public Vector3 offset{
		get
		{
			return _offset;
		}
	}
	public float offsetsize{
		get
		{
			return _offsetsize;
		}
	}

	[SerializeField]
	private SpriteRenderer _sprite;
	[SerializeField]
	private Vector3 _offset;
	[SerializeField]
	private float _offsetsize;
	[SerializeField]
	private float _speed = 0.2f;
    public bool MoveEnable = false;
	/// <summary>
	/// The sprite's flip as authored, captured in Awake before any call changes it.
	/// </summary>
	private bool _flipX;
	private MaterialPropertyBlock _matBlocks;

    private void Awake()
    {
		_flipX=_sprite.flipX;
    }
    // Use this for initialization
    private void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
		if (MoveEnable)
		{
			SetMoveLineUpdate();
		}
	}
	/// <summary>
	/// Combines the request with the authored flip. A sprite authored flipped gets the opposite
	/// value, so SetflipX(true) leaves it unflipped.
	/// </summary>
	public void SetflipX(bool b)
    {
		_sprite.flipX = b;
		if (_flipX)
		{
			_sprite.flipX = !_sprite.flipX;
		}
    }

    /// <summary>
    /// Resets the texture offset to zero without changing MoveEnable, so Update resumes scrolling
    /// on the next frame if it is still on.
    /// </summary>
    public void SetActive() {
		_matBlocks = _matBlocks ?? new MaterialPropertyBlock();
		_sprite.GetPropertyBlock(_matBlocks);
		Vector4 v = new Vector4(1.0f, 1.0f, 0.0f, 0.0f);
		_matBlocks.SetVector("_MainTex_ST", v);
		_sprite.SetPropertyBlock(_matBlocks);
	}
	public void SetMoveLineUpdate()
	{
		_matBlocks = _matBlocks ?? new MaterialPropertyBlock();
		_sprite.GetPropertyBlock(_matBlocks);
		// Wraps into 0 to 1; at time 12 with speed 0.2 this gives 0.4.
		float time = Mathf.Repeat(Time.time * _speed, 1.0f);
		Vector4 v = new Vector4(1.0f,1.0f, time, 0.0f);
		_matBlocks.SetVector("_MainTex_ST", v);
		_sprite.SetPropertyBlock(_matBlocks);
    }
}
