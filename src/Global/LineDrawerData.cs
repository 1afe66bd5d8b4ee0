/*
 * Defines the LineData record for one drawn line: its two end points, a sprite number, a mark
 * type, a flip flag and the pair of map ids it joins, which LineDrawer reads to find lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class LineDrawerData
{
    public class LineData
    {
        public Vector3 from;
        public Vector3 dest;
        public int number;
        public int type;
        public bool flip;
        /// <summary>
        /// map[0] and map[1] hold the two joined map ids; lookups read only these two entries.
        /// </summary>
        public int[] map;

        public LineData(Vector3 f, Vector3 d, int n, int t, bool p, int[] mp)
        {
            from = new Vector3(f.x,f.y,f.z);
            dest = new Vector3(d.x, d.y, d.z);
            number = n;
            type = t;
            flip = p;
            map = mp;
        }

        /// <summary>
        /// Copies every field from d; map is assigned by reference, so both records share one id
        /// array afterwards.
        /// </summary>
        public void Set(LineData d)
		{
            from = new Vector3(d.from.x, d.from.y, d.from.z);
            dest = new Vector3(d.dest.x, d.dest.y, d.dest.z);
            number = d.number;
            type = d.type;
            flip = d.flip;
            map = d.map;
        }
    }

    static public List<LineData> GetLineData(List<DataSet.MapData> map)
    {
        List<LineData> linedata = new List<LineData>();

        return linedata;
    }

    static private LineData FindCollision(List<LineData> map, int fm, int ds)
    {
        return map.Find(a => a.map[0] == ds && a.map[1] == fm);
    }

    static private LineData[] FindCollisions(List<LineData> map, int fm, int ds)
    {
        LineData t0 = map.Find(a => a.map[0] == fm && a.map[1] == ds);
        LineData t1 = map.Find(a => a.map[0] == ds && a.map[1] == fm);
        return new LineData[]
            {
                t0,
                t1
            };
    }
}
