using CoreSystem.Expander;
using CoreSystem;
using FunctionSets;

namespace UnitScene
{
    /// <summary>
    /// ユニット情報の受信
    /// </summary>
    public class UnitInfoReceiver : InfoReceiverBase
    {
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
            // A non-null argument of another type throws here.
            StatusData d0 = (StatusData)stack;
            StatusData d1 = (StatusData)data;
            // If either side is null this stays false, so nulls never count as duplicates.
            bool b = false;
            if (d0 != null && d1 != null)
            {
                // Only id is compared, so entries sharing an id are duplicates even if other
                // fields differ.
                b = (d0.id == d1.id);
            }
            return b;
        }
    }
}
