public class InAppPurchaseManager {

	/// <summary>
	/// The store's product ids, one for each buy button.
	/// </summary>
	public static string[] allSkus = new string[]{"coins_pack_1", "coins_pack_2", "coins_pack_3", "coins_pack_4", "coins_pack_5", "coins_pack_6"};
}
