/*
 * Moves floor objects to heights that depend on a level number, using a table of int3 entries.
 */
using UnityEngine;

using Unity.Mathematics;
namespace MapScene
{
    public class TargetMapGroundHandler: MonoBehaviour
    {
        [SerializeField]
        public GameObject[] Bases;
        [SerializeField]
        public GameObject[] floorbase;

        [SerializeField]
        public int3[] floors;

        [SerializeField]
        public Light lights;
        [SerializeField]
        public Color[] colors;

        void Awake()
        {
        }
        
        // Use this for initialization
        void Start ()
        {
        }

        /// <summary>
        /// Each entry is (level, height, floorbase index), and only the first entry whose level
        /// matches is applied. For example, entry (2, 5, 1) with lv 2 sets floorbase[1]'s Y to 5
        /// and keeps its X and Z. With no match, nothing moves.
        /// </summary>
        public void SetFloorEnable(int lv)
        {
            for(int i=0;i<floors.Length;i++)
            {
                var chk = floors[i];
                if(chk[0] == lv)
                {
                    floorbase[chk[2]].transform.position = new Vector3(floorbase[chk[2]].transform.position.x,chk[1],floorbase[chk[2]].transform.position.z);
                        break;
                }
            }
        }
    }
}
