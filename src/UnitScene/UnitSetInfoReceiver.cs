using UnityEngine;
using DG.Tweening;

using CoreSystem.Expander;
using CoreSystem;
using FunctionSets;


namespace UnitScene
{
    public class UnitSetInfoReceiver : InfoReceiverBase
    {
        /// <summary>
        /// ユニットダブルクリック時に外す用
        /// </summary>
        [SerializeField]
        private CharaUnitHandler _unitset;

        /// <summary>
        /// この勇者の場所
        /// </summary>
        [SerializeField]
        public int pos;

        /// <summary>
        /// 拒否した時に報告するハンドラー
        /// </summary>
        [SerializeField]
        private CharaUnitShiftHandler _OnRejectEvent;


        /// <summary>
        /// 初期化1
        /// </summary>
        void Awake()
        {


        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Runs the base class check every frame.
            UpdateCheck();
        }

        /// <summary>
        /// 重複確認
        /// </summary>
        /// <param name="stack">現在のデータ</param>
        /// <param name="data">貯めたデータ</param>
        /// <returns>true = 重複</returns>
        public override bool CheckEqualsStack(object stack, object data)
        {
            // Both casts throw if an object other than a StatusData arrives. Null passes through.
            StatusData d0 = (StatusData)stack;
            StatusData d1 = (StatusData)data;
            bool b = false;
            if (d0 != null && d1 != null)
            {
                // Two entries match by id alone. If either side is null, they never match.
                b = (d0.id == d1.id);
            }
            return b;
        }
        /// <summary>
        /// データ消去時
        /// </summary>
        /// <param name="stack">現在のデータ</param>
        /// <param name="data">貯めたデータ</param>
        protected override void OnClearStack(object stack, object data)
        {
            // Reports this slot's pos only when the cleared data is the same unit as the stacked
            // one.
            if (CheckEqualsStack(stack, data))
            {
                if (_OnRejectEvent != null)
                {
                    _OnRejectEvent.OnRejectEvent(pos);
                }
            }
        }
    }
}
