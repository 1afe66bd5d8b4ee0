/*
 * Post-decode hook for LDRecipeDataSet that returns the decoded object as RecipeDataSet, or null
 * for other types.
 */
namespace DataSet {
    //Postの引数がcsvデシリアライズ後のクラスが対象
    [CsvPostDecoderEvent("LDRecipeDataSet")]
    public class RecipeDataSetPostProcess : CsvPrePostProcessBass {
        public override object OnProcess(object obj)
        {
            RecipeDataSet d = obj as RecipeDataSet;
            return d;
        }
    }
}
