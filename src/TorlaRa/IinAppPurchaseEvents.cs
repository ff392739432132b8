namespace TorlaRa
{
	/// <summary>
	/// Implemented by the screen that calls AndroidInAppPurchases.PurchaseItem, to hear of a
	/// purchase that went through.
	/// </summary>
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful (string sku);
	}
}
