/*
 * Converts a named map base row's position on a 4096-unit map into coordinates centred on zero,
 * with Y flipped.
 */
namespace DataSet
{
	[CsvPostDecoderEvent("LDMapBaseDataSet")]
	public class MapBaseDataSetProcess : CsvPrePostProcessBass
	{
		public override object OnProcess(object obj)
		{
			MapBaseDataSet d = obj as MapBaseDataSet;
			if (!string.IsNullOrEmpty(d.name))
			{
				float r = 4096f;
				float x = (d.posX / r);
				float y = ((r - d.posY) / r);
				float mulX = r / 10f;
				float mulY = r / 10f;
				// For example, posX 2048 becomes 0, and posY 0 becomes 204.8.
				d.posX = (mulX * x - (mulX / 2f));
				d.posY = (mulY * y - (mulY / 2f));
			}
			return d;
		}
	}
}
