/*
 * Plain holder for one enchantment's effect ID, display name and amount text.
 */
namespace FunctionSets
{
	//--------------------------------------
	// 魔石付与の表示データ
	public class StatusEnchantData
	{
		public string	id = "";		// 効果ID
		public string	name = "";		// 表示する名前
		public string	comment = "";	// 効果量の説明
	}
}
