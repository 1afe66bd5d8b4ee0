/*
 * Builds one line object per line data entry derived from map data, then looks up, recolors or
 * focuses those lines. DrawLines(map) keeps the map list and instantiates the prefab per entry.
 * DrawLinesUpdate rebuilds the data from that same list and pushes it into the existing lines by
 * index. Lookups match lines by the pair of map ids in each lineData.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class LineDrawer : MonoBehaviour
{
	[SerializeField] private GameObject _prefab;
	[SerializeField] private Transform _list;
	[SerializeField] private List<SpriteLineBase> lines;

	private List<DataSet.MapData> _mapdata;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	private void DrawLines(List<LineDrawerData.LineData> m)
	{
		lines = new List<SpriteLineBase>();
		for(int i = 0; i < m.Count; i++)
		{
			// Each prefab instance must carry a SpriteLineBase component; instances are named
			// line_0, line_1 and so on under _list.
			GameObject obj = Instantiate(_prefab, _list);
			obj.name = "line_" + i;
			SpriteLineBase l = obj.GetComponent<SpriteLineBase>();
			l.SetTransform(m[i]);
			lines.Add(l);
        }
    }

	public void DrawLines(List<DataSet.MapData> map)
	{
		_mapdata = map;
		List<LineDrawerData.LineData> linedata = LineDrawerData.GetLineData(_mapdata);
		DrawLines(linedata);
	}

	public void DrawLinesUpdate()
	{
		List<LineDrawerData.LineData> linedata = LineDrawerData.GetLineData(_mapdata);
		// Entries are matched by index, so the fresh data must hold at least as many entries as
		// there are lines, in the same order.
		for(int i = 0; i < lines.Count; i++)
		{
			lines[i].SetTransform(linedata[i]);
		}
	}

	public void OnLineFocus(int n, float dl)
	{
		Transform l = lines[n].transform;

		// Kills any running camera tween so repeated focus calls do not fight; only x and z follow
		// the line, and the height is kept.
		Camera.main.transform.DOKill();
		Vector3 v = Camera.main.transform.position;
		v.x = l.position.x;
		v.z = l.position.z;
		Camera.main.transform.DOMove( v, 1.0f ).SetEase(Ease.OutQuart).SetDelay(dl);
	}

	public SpriteLineBase GetSpriteLine(int m0, int m1)
	{
		SpriteLineBase ret = null;
		for( int i = 0; i < lines.Count; i++ )
		{
			LineDrawerData.LineData l = lines[i].lineData;
			// Matches the id pair in either order and returns the first hit, or null when none
			// matches.
			if ( (l.map[0] == m0 && l.map[1] == m1 ) || (l.map[0] == m1 && l.map[1] == m0))
			{
				ret = lines[i];
				break;
			}
		}
		return ret;
	}

	public List<SpriteLineBase> GetSpriteLines(List<DataSet.MapData> ms)
	{
		List<SpriteLineBase> rets = new List<SpriteLineBase>();
		for (int i = 0; i < ms.Count; i++)
		{
			for (int j = 0; j < ms.Count; j++ )
			{
				// Each ordered pair is visited, so a matching line is added twice, once per
				// direction; only pairs whose dominion is 0 on both sides count.
				if ( ms[i] != ms[j] )
				{
					if ( ms[i].dominion == ms[j].dominion && ms[i].dominion == 0 )
					{
						SpriteLineBase l = GetSpriteLine(ms[i].id, ms[j].id);
						if( l != null)
						{
							rets.Add(l);
						}
					}
				}
			}
		}
		return rets;
	}

	public void SetLineColorReseet()
	{
		for (int i = 0; i < lines.Count; i++)
		{
			lines[i].SetAlpha(1f);
			lines[i].UpdatePosition();
		}
	}

	public void SetLineColor(List<DataSet.MapData> ms)
	{
		List<SpriteLineBase> l = GetSpriteLines(ms);
		for (int i = 0; i < lines.Count; i++)
		{
			// Every line is handled, and lines found for the given maps end fully opaque while all
			// others end fully transparent.
			lines[i].SetActive(false, 0);
			if ( l.Contains(lines[i]))
			{
				lines[i].SetAlpha(1f);
			}
			else
			{
				lines[i].SetAlpha(0f);
            }
		}
	}
}
