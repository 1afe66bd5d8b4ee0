/*
 * Holds inspector-set start values for the adventure player and hands them to the shared
 * advDataControlUser. StartCallBack, the IGameStarterCallback hook, copies the file name, jump
 * label and start index. The editor-only EditorAwake copies the mode and step flag. The Set*
 * methods move the adventure model's cut index by a relative or absolute amount, or set a
 * skip/auto lock, then advance the model; they do nothing while avgDataModel is null.
 * GetDebugLines collects each cut's line number, and GetDebugLine caches the result in a static
 * field.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// A negative execution order makes Unity run this component's event methods before components
    /// with a higher order value.
    /// </summary>
    [DefaultExecutionOrder(-1000)]
    public class PlayerSettingXml : MonoBehaviour, IGameStarterCallback
    {
        [SerializeField] string m_filename;
        [SerializeField] string m_jumplabel;
        [SerializeField] int m_indexNum;
        [SerializeField] int m_indexSnap;
        [SerializeField] bool m_stepMode = false;
        [SerializeField] bool m_clickPlay = false;

        public int viewIndexNum;
        public int viewIndexMax;
        public int viewIndexLine;

        AdventureDataModel avgDataModel;

        int _PlayerSettingXml_end = -1;

        public bool stopSnap = false;

        public AdvMode advmode;
        [SerializeField] bool _autoScroll = false;

        /// <summary>
        /// DEBUG用
        /// </summary>
        public static int[] debuglines;



        private void Awake()
        {
        }

        /// <summary>
        /// Calls to this method are removed when compiling without the UNITY_EDITOR symbol.
        /// </summary>
        [Conditional("UNITY_EDITOR")]
        public void EditorAwake()
        {
            var dat = GameDataSaveSet.Instance.advDataControlUser;
            dat.advMode = advmode;
            AdventureDataModel.stepMode = m_stepMode;
        }

        public void AwakeCallBack()
        {
        }

        /// <summary>
        /// 設定XMLアシスト
        /// </summary>
        public void StartCallBack()
        {
            // These values overwrite whatever the shared control data held before the game starts.
            var dat                = GameDataSaveSet.Instance.advDataControlUser;
            dat.filename           = m_filename;
            dat.jumplabel          = m_jumplabel;
            dat.indexNum           = m_indexNum;
        }



        void Start()
        {
        }

        int m_setIndexNum = -1;

        void Update()
        {
        }

        public void SetNum(int n)
        {
            if (avgDataModel != null)
            {
                // The relative move is clamped to the range 0 to indexMax-1. For example, indexNum
                // 8, n 5 and indexMax 10 give 9.
                var a = avgDataModel.controlData.indexNum + n;
                if (a > avgDataModel.controlData.indexMax - 1)
                {
                    a = avgDataModel.controlData.indexMax - 1;
                }
                if (a < 0)
                {
                    a = 0;
                }
                avgDataModel.controlData.indexNum = a;
                avgDataModel.OnCutNext();
            }
        }

        public void SetNumAbs(int n)
        {
            if (avgDataModel != null)
            {
                // n is stored without clamping, so the caller must pass an index within the cut
                // range.
                avgDataModel.controlData.indexNum = n;

                avgDataModel.OnNext();

            }
        }


        public void SetNumSkip(int n)
        {
            if (avgDataModel != null)
            {
                GameDataSaveSet.Instance.advDataControlUser.LockSkipAuto = n;
                avgDataModel.OnNext();
            }
        }

        public void SetNext()
        {
            if (avgDataModel != null)
            {
                avgDataModel.OnNext();
            }
        }

        public void GetDebugLine()
        {
            // The static cache is filled once. A null result leaves it empty, so the next call
            // tries again.
            if (debuglines == null) debuglines = GetDebugLines();
        }

        public int[] GetDebugLines()
        {
            var ls = new List<int>();

            // Returns null when there is no model or cut data. Otherwise it returns one entry per
            // cut, in cut order.
            if (avgDataModel != null && avgDataModel.cutdata != null)
            {
                var es = avgDataModel.cutdata.cuts;
                int max = es.Count;
                for (int t = 0; t < max; t++)
                {
                    var view = es[t];
                    ls.Add(view.cutLine);
                }
                return ls.ToArray();
            }
            return null;
        }
    }
}
