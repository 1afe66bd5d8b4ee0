namespace ShopScene
{
	/// <summary>
	/// アトリエの分解
	/// </summary>
	public class DisassemblyHandler : AtelierCostHandler
	{
	}
}
