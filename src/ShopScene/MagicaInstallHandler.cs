namespace ShopScene
{
	/// <summary>
	/// アトリエの魔石装着
	/// </summary>
	public class MagicaInstallHandler : AtelierCostHandler
	{
	}
}
