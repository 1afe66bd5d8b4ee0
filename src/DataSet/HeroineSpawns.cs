/*
 * Tracks the spawn state of one heroine unit: whether it is open, how many times and at what level
 * it has appeared, and a spawn point pool capped at 10. InitPointNow fills the pool and
 * TurnPointNowAdd tops it up at turn end. PointSub spends from it and refuses any cost the pool
 * cannot cover. Only the private fields carry DataMember, so serialization reads and writes those
 * fields and skips the public properties.
 */
using UnityEngine;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// ヒロイン出現の処理
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class HeroineSpawns
    {
        public string unitID;

        /// <summary>状態</summary>
        [System.Runtime.Serialization.DataMember] bool _open;
        /// <summary>出現回数</summary>
        [System.Runtime.Serialization.DataMember] int _count;
        /// <summary>出現レベル</summary>
        [System.Runtime.Serialization.DataMember] int _level;
        /// <summary>フィールドに出現するか（戦闘中は出現しない）</summary>
        [System.Runtime.Serialization.DataMember] bool _chaos;
        /// <summary>出現値：先頭</summary>
        [System.Runtime.Serialization.DataMember] int _pointNow;
        /// <summary>出現値：最大</summary>
        [System.Runtime.Serialization.DataMember] int _pointMax;

        /// <summary>出現状態</summary>
        [System.Runtime.Serialization.IgnoreDataMember] public bool open { get { return _open; } set { _open = value; } }
        /// <summary>出現回数</summary>
        [System.Runtime.Serialization.IgnoreDataMember] public int count { get { return _count; } set { _count = value; } }
        /// <summary>出現レベル</summary>
        [System.Runtime.Serialization.IgnoreDataMember] public int level { get { return _level; } set { _level = value; } }
        [System.Runtime.Serialization.IgnoreDataMember] public bool chaos { get { return _chaos; } set { _chaos = value; } }
        [System.Runtime.Serialization.IgnoreDataMember] public int pointNow { get { return _pointNow; } set { _pointNow = value; } }
        /// <summary>
        /// Returns the fixed cap 10 rather than the stored _pointMax; InitPointNow and
        /// TurnPointNowAdd both clamp against this value.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember] public int pointMax { get { return 10; } }

        private int TURN_ADD_POINT = 10;
        
        public HeroineSpawns()
        {
            _open = false;
            _count = 0;
            _level = 0;
            _chaos = false;
            _pointNow = 0;
            _pointMax = 0;
        }

        /// <summary>
        /// Copies all six serialized fields from d, so d must be non-null.
        /// </summary>
        public HeroineSpawns(HeroineSpawns d)
        {
            _open = d._open;
            _count = d._count;
            _level = d._level;
            _chaos = d._chaos;
            _pointNow = d._pointNow;
            _pointMax = d._pointMax;
        }

        /// <summary>
        /// 値を初期化
        /// </summary>
        public void InitPointNow()
        {
            pointNow = pointMax;
        }

        /// <summary>
        /// ターン終了時
        /// </summary>
        public void TurnPointNowAdd(int n)
        {
            // Only the upper bound is enforced: with pointNow 7 and n 5, the sum 12 is cut back to
            // 10.
            pointNow += n;
            if(pointNow > pointMax)
            {
                pointNow = pointMax;
            }
        }

        /// <summary>
        /// 値を減らす
        /// </summary>
        public bool PointSub(int cost)
        {
            // A cost equal to pointNow still passes and leaves 0. A shortfall, such as a cost of 7
            // against 6, returns false and leaves the pool untouched.
            if(pointNow < cost)
            {
                return false;
            }
            else
            {
                pointNow -= cost;
            }
            return true;
        }
    }
}
