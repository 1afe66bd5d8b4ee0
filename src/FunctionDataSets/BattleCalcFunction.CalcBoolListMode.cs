namespace FunctionDataSets
{
    public partial class BattleCalcFunction : FunctionDataSetBase
    {
        /// <summary>真偽値のリストの計算モード </summary>
        enum CalcBoolListMode
        {
            /// <summary>論理積</summary>
            論理積 = 0,
            /// <summary>論理和</summary>
            論理和 = 1,
            /// <summary>排他的論理和</summary> 
            排他的論理和 = 2,
        }
    }
}
