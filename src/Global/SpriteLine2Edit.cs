/*
 * Runs in edit mode so a line placed between two marker objects redraws every frame while the
 * scene is edited.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SpriteLine2Edit : SpriteLine2
{
	[SerializeField]
	public GameObject lineIn;
	[SerializeField]
	public GameObject lineOut;
	// Use this for initialization
	private void Start () {
	}
	
	// Update is called once per frame
	private void Update () {
		if (lineIn != null && lineOut != null)
		{
			// Always draws with sprite 0, type 0 and no flip.
			UpdatePosition(lineIn.transform.position, lineOut.transform.position, 0, 0, false);
		}
		if (lineData != null){
			flink = lineData.type;
		}
	}
	/// <summary>
	/// 1 gives red, 2 black and 3 green; any other value gives white.
	/// </summary>
	public void UpdatePositionColor(int c)
	{
		switch(c){
		default:UpdatePositionColor(Color.white);break;
        case 1: UpdatePositionColor(Color.red); break;
        case 2: UpdatePositionColor(Color.black); break;
        case 3: UpdatePositionColor(Color.green); break;
        }
	}
	public void UpdatePositionColor(Color c)
	{
		// The color is applied only when the line has arrows and they are switched on; otherwise
		// the call does nothing.
		if (_arrow.Length > 0)
		{
            if (_arrowOn)
            {
                _object.color = c;
            }
		}
	}
}
