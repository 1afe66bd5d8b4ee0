/*
 * Keeps several child line variants and shows only the one chosen by num, passing the endpoints,
 * type and flip to it.
 */
using UnityEngine;

public class SpriteLine4 : SpriteLineBase
{
	[SerializeField]
    protected SpriteLine4size[] _lineobjects;

    private void Awake()
    {
	}

    // Use this for initialization
    private void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
		
	}
	public override void UpdatePosition(Vector3 fm,Vector3 ds,int num = 0, int typ = 0, bool flp = false)
	{
		for (int n = 0; n<_lineobjects.Length;n++){
			bool b = (n==num);
			// Hides every other variant, so a num outside the range, such as -1, hides them all.
			_lineobjects[n].gameObject.SetActive(n==num);
			if (b){
				_lineobjects[n].UpdatePosition(fm,ds,typ,flp);
			}
		}
	}
}
