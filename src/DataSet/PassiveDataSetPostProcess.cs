/*
 * Post-decode hook for LDPassiveDataSet that returns the decoded object as PassiveDataSet, or null
 * when it is another type.
 */
namespace DataSet {
    //Postの引数がcsvデシリアライズ後のクラスが対象
    [CsvPostDecoderEvent("LDPassiveDataSet")]
    public class PassiveDataSetPostProcess : CsvPrePostProcessBass {
        public override object OnProcess(object obj)
        {
            PassiveDataSet d = obj as PassiveDataSet;
            return d;
        }
    }
}
